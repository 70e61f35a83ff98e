// Stand-in for the Unity engine: namespaces two game files import; no type of theirs is used.
namespace UnityEngine.SceneManagement { }
namespace UnityEngine.Tilemaps { }
namespace UnityEngine.UI { }
