// Namespace named by the Skye mini-game files' using lines; nothing is declared in it.
namespace PawPatrolEnums
{
}
