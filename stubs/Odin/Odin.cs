// Stand-in for Sirenix Odin (not to be had here): the serialized base classes, used as plain MonoBehaviour and
// ScriptableObject, and the Sirenix.Serialization namespace that files import (an internal marker type makes it exist).
namespace Sirenix.Serialization { class Marker {} }

namespace Sirenix.OdinInspector
{
    public class SerializedMonoBehaviour : UnityEngine.MonoBehaviour {}

    public class SerializedScriptableObject : UnityEngine.ScriptableObject {}
}
