// Stand-in for the Boo runtime's RuntimeServices, which the scripts converted from UnityScript call
// and which no registry serves: op_Addition joins its operands as text, the way its callers use it
// ("Level" + 3 + "_bonusCount", "" + "12.50"). See README.md.
namespace Boo.Lang.Runtime
{
    public static class RuntimeServices
    {
        public static object op_Addition(object lhs, object rhs) => string.Concat(lhs, rhs);
    }
}
