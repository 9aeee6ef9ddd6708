// Namespaces of outside libraries that the game's files import but whose types they never use. Each holds an
// internal marker type, since a namespace without types does not reach the assembly that imports it.
namespace BestHTTP.WebSocket { class Marker {} }
namespace Coffee.UIEffects { class Marker {} }
namespace Colorful { class Marker {} }
namespace JsonFx.Json { class Marker {} }
namespace MiniJSON { class Marker {} }
namespace SimpleJSON { class Marker {} }
namespace Prominent.SQLite { class Marker {} }
namespace Loxodon.Log { class Marker {} }
namespace Unity.Linq { class Marker {} }
namespace P31 { class Marker {} }
namespace P31RestKit.LitJson { class Marker {} }
namespace com.nucleus.p31.rest { class Marker {} }
namespace MineRelSource.P31RestKit { class Marker {} }
