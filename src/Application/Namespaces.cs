// Game-side namespaces that files of the game name in `using` lines but that hold no type of
// their own; they are declared here so those lines resolve.

namespace Telretor.Application.Definitions
{
}

namespace Telretor.Application.UI
{
}

namespace ControllerApplications.Structure
{
}

namespace ControllerDataServer.Structure
{
}

namespace ControllerMissions.Structure
{
}

namespace Engine
{
}

namespace ql.ib
{
}
