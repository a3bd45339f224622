// Working replacement for the maker's form base: the per-frame hooks FormManager calls; game forms override them.
using bririlin.unity.ui;

namespace bririlin.unity.form {
	public class FormBase {
		public FormBase() {
		}

		public virtual int GetId() {
			return -1;
		}

		public virtual void Update() {
		}

		public virtual void Draw(Graphics g) {
		}
	}
}
