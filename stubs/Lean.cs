// Stand-in for Lean.Localization: the scripts only import the namespace, which needs a type to exist
// outside this assembly.
namespace Lean.Localization
{
    internal static class Namespace { }
}
