// Namespaces of the framework that the game's files import (`using`) but take no type from by name.
// An empty declaration of each makes the namespace exist.

namespace Telretor.Stemming
{
}

namespace Telretor.Extensions
{
}

namespace Telretor.Common.Utilities
{
}

namespace Telretor.Utils
{
}

namespace Telretor.Consts
{
}

namespace Telretor.Components
{
}

namespace Telretor.Broker
{
}

namespace Telretor.Config.Parsers
{
}

namespace Telretor.Others
{
}

namespace Telretor.Controller
{
}

namespace Telretor.Communication.Server
{
}

namespace Telretor.Communication.Client
{
}

// Imported by relative name from inside namespace Telretor.Application.Screens (Game.cs, Revive.cs).

namespace Telretor.Playful
{
}

namespace Telretor.Content
{
}

namespace Telretor.Engine
{
}
