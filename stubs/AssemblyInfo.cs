// Assembly attributes of the stand-ins: the game's scripts, the player and the tests may use their internal members.
using System.Runtime.CompilerServices;

[assembly: InternalsVisibleTo("Assembly-CSharp")]
[assembly: InternalsVisibleTo("Player")]
[assembly: InternalsVisibleTo("Tests")]
