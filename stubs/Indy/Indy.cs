// Stands in for the Indy for .NET units, which the first commit only names: the unit classes whose
// class constructors PublishedGamesUnit runs, and the types its IdThread and IdUDPServer files name.
// They have no members, because nobody calls any.

namespace IdBaseComponent.Units
{
	public static class IdBaseComponent { }
}

namespace IdComponent.Units
{
	public static class IdComponent { }
}

namespace IdTCPConnection.Units
{
	public static class IdTCPConnection { }
}

namespace IdTCPClient.Units
{
	public static class IdTCPClient { }
}

namespace IdHTTP.Units
{
	public static class IdHTTP { }
}

namespace IdThread
{
	public class TIdThread { }
}

namespace IdSocketHandle
{
	public class TIdSocketHandle { }
}
