// Stand-in for the SimpleJSON parser: imported by the game, nothing of it is used. A namespace is compiled into
// another assembly only with a type in it, hence the one internal marker type.
namespace SimpleJSON
{
	static class Imported { }
}
