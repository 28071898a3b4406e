// Namespace named by the impasse files' using lines; nothing is declared in it.
namespace Objects.Animations
{
}
