// Stand-in for the Google Play Games plugin: LanlaRel.cs only names its namespaces.
namespace GooglePlayGames { }

namespace GooglePlayGames.BasicApi { }
