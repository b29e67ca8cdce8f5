// Stand-in for the Unity engine: namespaces the scripts import without using a type from them.
namespace UnityEngine.SceneManagement { }
namespace UnityEngine.Audio { }
namespace UnityEngine.UI { }
namespace UnityEngine.Profiling { }
namespace UnityEngine.Rendering { }
