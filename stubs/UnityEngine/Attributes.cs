// Stand-in for the Unity 4 engine (UnityEngine) attributes the scripts carry, and the namespaces they import.
using System;

namespace UnityEngine
{
	[AttributeUsage(AttributeTargets.Field)]
	public sealed class SerializeField : Attribute { }

	[AttributeUsage(AttributeTargets.Field)]
	public sealed class HideInInspector : Attribute { }

	// Flash export markers (Unity 3.5-4.x)
	[AttributeUsage(AttributeTargets.All)]
	public sealed class NotRenamedAttribute : Attribute { }

	[AttributeUsage(AttributeTargets.All)]
	public sealed class NotConvertedAttribute : Attribute { }
}

// imported by scripts, nothing in them is used
namespace UnityEngine.UI { internal static class Placeholder { } }
namespace UnityEngine.SceneManagement { internal static class Placeholder { } }
