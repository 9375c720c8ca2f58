// Stand-ins for namespaces of outside packages that the game names in a `using` and uses nothing from
// (Malee, Malee.Stuff, P31RestKit): each holds only an internal marker, so that it exists.
namespace Malee.Stuff { internal static class Marker { } }
namespace P31RestKit { internal static class Marker { } }
