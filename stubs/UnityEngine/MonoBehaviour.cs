// Plain stand-in for Unity's MonoBehaviour: empty base of the start class; the host calls Start/Update itself.
namespace UnityEngine {
	public class MonoBehaviour {
	}
}
