// Stand-in for the Unity namespaces that the scripts import and never use: each holds one internal type so
// that the compiler knows the namespace.
namespace UnityEngine.EventSystems { internal class Unused { } }
namespace UnityEngine.Networking { internal class Unused { } }
namespace UnityEngine.Rendering { internal class Unused { } }
namespace UnityEngine.Events { internal class Unused { } }
namespace UnityEngine.Assertions { internal class Unused { } }
namespace UnityEngine.SocialPlatforms.Impl { internal class Unused { } }
