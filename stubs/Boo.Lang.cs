// Stand-in for the Boo and UnityScript runtime namespaces that the door scripts name but do not use.
// Compiled into the game assembly, since an empty namespace is not emitted into a library.
namespace Boo.Lang { }
namespace UnityScript.Lang { }
