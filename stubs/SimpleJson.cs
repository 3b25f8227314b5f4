// Stand-in for the SimpleJson library, which is not served: BaseLogic.cs names the namespace in a
// using line and calls nothing in it, so the namespace is declared empty.
namespace SimpleJson
{
}
