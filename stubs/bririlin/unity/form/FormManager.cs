// Working replacement for the maker's form manager: a full-screen form with a stack of windows pushed on it.
using System.Collections.Generic;
using bririlin.unity.ui;

namespace bririlin.unity.form {
	public class FormManager {
		private static FormManager instance_;

		private FormBase current_;
		private List<FormBase> windows_ = new List<FormBase>();

		public static FormManager GetInstance() {
			if (instance_ == null) {
				instance_ = new FormManager();
			}
			return instance_;
		}

		public FormBase GetCurrentForm() {
			return current_;
		}

		// the top pushed window, or the current form if none
		public FormBase GetTopForm() {
			return windows_.Count > 0 ? windows_[windows_.Count - 1] : current_;
		}

		public void Push(FormBase f) {
			windows_.Add(f);
		}

		// closes the top window; false if none
		public bool Pop() {
			if (windows_.Count == 0) {
				return false;
			}
			windows_.RemoveAt(windows_.Count - 1);
			return true;
		}

		// replaces the full-screen form and closes every window
		public void ChangeCurrentForm(FormBase f, bool flag) {
			current_ = f;
			windows_.Clear();
		}

		public void Update() {
			FormBase top = GetTopForm();
			if (top != null) {
				top.Update();
			}
		}

		// the current form, then each window bottom to top
		public void Draw(Graphics g) {
			if (current_ != null) {
				current_.Draw(g);
			}
			foreach (FormBase f in windows_.ToArray()) {
				f.Draw(g);
			}
		}
	}
}
