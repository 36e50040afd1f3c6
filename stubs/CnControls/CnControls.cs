// Stand-in for the CnControls input package: imported by the game, nothing of it is used. A namespace is compiled
// into another assembly only with a type in it, hence the one internal marker type.
namespace CnControls
{
	static class Imported { }
}
