// Stand-in for the GAME_DATA namespace, which Sc_Play7 names and uses nothing from.
// A namespace with no type is not seen from another assembly, so it holds one empty class.
namespace GAME_DATA
{
	internal static class GameData
	{
	}
}
