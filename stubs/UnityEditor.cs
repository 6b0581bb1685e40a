// Stand-in for Unity's editor assembly (UnityEditor): one type, so that `using UnityEditor;`
// compiles. No editor runs here.
namespace UnityEditor {
	public class Editor {
	}
}
