// Namespaces of the framework that the game's files import (`using`) but take no type from by name.
// One declaration in each makes the namespace exist.

namespace Telretor.Stemming
{
	internal static class StemmingNamespace
	{
	}
}

namespace Telretor.Extensions
{
	internal static class ExtensionsNamespace
	{
	}
}

namespace Telretor.Common.Utilities
{
	internal static class UtilitiesNamespace
	{
	}
}

namespace Telretor.Utils
{
	internal static class UtilsNamespace
	{
	}
}

namespace Telretor.Interface
{
	internal static class InterfaceNamespace
	{
	}
}

namespace Telretor.Consts
{
	internal static class ConstsNamespace
	{
	}
}

namespace Telretor.Components
{
	internal static class ComponentsNamespace
	{
	}
}

namespace Telretor.Broker
{
	internal static class BrokerNamespace
	{
	}
}

namespace Telretor.Config
{
	internal static class ConfigNamespace
	{
	}
}

namespace Telretor.Config.Parsers
{
	internal static class ParsersNamespace
	{
	}
}

namespace Telretor.Others
{
	internal static class OthersNamespace
	{
	}
}

namespace Telretor.Controller
{
	internal static class ControllerNamespace
	{
	}
}

namespace Telretor.Communication.Server
{
	internal static class ServerNamespace
	{
	}
}

namespace Telretor.Communication.Client
{
	internal static class ClientNamespace
	{
	}
}

// Imported by relative name from inside namespace Telretor.Application.Screens (Game.cs, Revive.cs).

namespace Telretor.Playful
{
	internal static class PlayfulNamespace
	{
	}
}

namespace Telretor.Content
{
	internal static class ContentNamespace
	{
	}
}

namespace Telretor.Common
{
	internal static class CommonNamespace
	{
	}
}

namespace Telretor.Engine
{
	internal static class EngineNamespace
	{
	}
}
