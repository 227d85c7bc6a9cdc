// Stand-in for namespaces of the `Elrevia.Together` host that the framework's performers import and call nothing in.

namespace Elrevia.Together.DesignModel.DSModel.Exception
{
	internal static class Namespace
	{
	}
}

namespace Elrevia.Together.DesignModel.DSView
{
	internal static class Namespace
	{
	}
}

namespace Elrevia.Together.DiagramClass.DiagramPersistence
{
	internal static class Namespace
	{
	}
}

namespace Elrevia.Together.DiagramClass.Storage
{
	internal static class Namespace
	{
	}
}

namespace Elrevia.Together.InternalAPI
{
	internal static class Namespace
	{
	}
}

namespace Elrevia.Together.InternalAPI.Eco.BrowserMode
{
	internal static class Namespace
	{
	}
}

namespace Elrevia.Together.Model.Util
{
	internal static class Namespace
	{
	}
}

namespace Elrevia.Together.Model3
{
	internal static class Namespace
	{
	}
}

namespace Elrevia.Together.Model3.EcoHelper
{
	internal static class Namespace
	{
	}
}

namespace Elrevia.Together.ModelBasics.BasicModel
{
	internal static class Namespace
	{
	}
}

namespace Elrevia.Together.ModelDiagramPerformers
{
	internal static class Namespace
	{
	}
}

namespace Elrevia.Together.ModelPerformers
{
	internal static class Namespace
	{
	}
}

namespace Elrevia.Together.OpenAPI3.Actions.External
{
	internal static class Namespace
	{
	}
}

namespace Elrevia.Together.OpenAPI3.Builder
{
	internal static class Namespace
	{
	}
}

namespace Elrevia.Together.OpenAPI3.CloneBoard
{
	internal static class Namespace
	{
	}
}

namespace Elrevia.Together.OpenAPI3.Connect.Idl.Uin
{
	internal static class Namespace
	{
	}
}

namespace Elrevia.Together.OpenAPI3.Diagram
{
	internal static class Namespace
	{
	}
}

namespace Elrevia.Together.OpenAPI3.Diagram.Base
{
	internal static class Namespace
	{
	}
}

namespace Elrevia.Together.OpenAPI3.Diagram.Elements
{
	internal static class Namespace
	{
	}
}

namespace Elrevia.Together.OpenAPI3.Diagram.Geometry
{
	internal static class Namespace
	{
	}
}

namespace Elrevia.Together.OpenAPI3.Diagram.Styles
{
	internal static class Namespace
	{
	}
}

namespace Elrevia.Together.OpenAPI3.DocComments
{
	internal static class Namespace
	{
	}
}

namespace Elrevia.Together.OpenAPI3.IDECore.Code
{
	internal static class Namespace
	{
	}
}

namespace Elrevia.Together.OpenAPI3.IDECore.Errors
{
	internal static class Namespace
	{
	}
}

namespace Elrevia.Together.OpenAPI3.IDECore.External
{
	internal static class Namespace
	{
	}
}

namespace Elrevia.Together.OpenAPI3.IDECore.Information
{
	internal static class Namespace
	{
	}
}

namespace Elrevia.Together.OpenAPI3.IDECore.Layout
{
	internal static class Namespace
	{
	}
}

namespace Elrevia.Together.OpenAPI3.IDECore.Operation
{
	internal static class Namespace
	{
	}
}

namespace Elrevia.Together.OpenAPI3.Model
{
	internal static class Namespace
	{
	}
}

namespace Elrevia.Together.OpenAPI3.Model.Extension
{
	internal static class Namespace
	{
	}
}

namespace Elrevia.Together.OpenAPI3.Model.General
{
	internal static class Namespace
	{
	}
}

namespace Elrevia.Together.OpenAPI3.Model.IO
{
	internal static class Namespace
	{
	}
}

namespace Elrevia.Together.OpenAPI3.Model.IO.Stream
{
	internal static class Namespace
	{
	}
}

namespace Elrevia.Together.OpenAPI3.Model.Utils
{
	internal static class Namespace
	{
	}
}

namespace Elrevia.Together.OpenAPI3.ProjectMgmt.Api
{
	internal static class Namespace
	{
	}
}

namespace Elrevia.Together.OpenAPI3.Reverse
{
	internal static class Namespace
	{
	}
}

namespace Elrevia.Together.OpenAPI3.TaskMgmt
{
	internal static class Namespace
	{
	}
}

namespace Elrevia.Together.Util
{
	internal static class Namespace
	{
	}
}

// Namespaces and units of the host that the ECO diagram module imports and calls nothing in.
namespace Elrevia.Together.OpenAPI3.Projects
{
	internal static class Namespace
	{
	}
}

namespace Elrevia.Together.OpenAPI3.Projects.Extensibility
{
	internal static class Namespace
	{
	}
}

namespace Elrevia.Together.OpenAPI3.UI
{
	internal static class Namespace
	{
	}
}

namespace Elrevia.Together.OpenAPI3.UI.Basics
{
	internal static class Namespace
	{
	}
}

namespace Elrevia.Together.OpenAPI3.UI.Routers
{
	internal static class Namespace
	{
	}
}

namespace Elrevia.Together.OpenAPI3.UI.Tabs
{
	internal static class Namespace
	{
	}
}

namespace Elrevia.Together.OpenAPI3.UI.Controls
{
	internal static class Namespace
	{
	}
}

namespace Elrevia.Together.OpenAPI3.Ui
{
	internal static class Namespace
	{
	}
}

namespace Elrevia.Together.OpenAPI3.ModelExtension
{
	internal static class Namespace
	{
	}
}

namespace Elrevia.Together.OpenAPI3.Utils
{
	internal static class Namespace
	{
	}
}

namespace Elrevia.Together.OpenAPI3.Utils.Basics
{
	internal static class Namespace
	{
	}
}

namespace Elrevia.Together.OpenAPI3.Preferences
{
	internal static class Namespace
	{
	}
}

namespace Elrevia.Together.OpenAPI3.Exceptions
{
	internal static class Namespace
	{
	}
}

namespace Elrevia.Together.OpenAPI3.Dependencies
{
	internal static class Namespace
	{
	}
}

namespace Elrevia.Together.OpenAPI3.SciAPINames
{
	internal static class Namespace
	{
	}
}

namespace Elrevia.Together.OpenAPI3.Properties
{
	internal static class Namespace
	{
	}
}

namespace Elrevia.Together.OpenAPI3.ActivityServices
{
	internal static class Namespace
	{
	}
}

namespace Elrevia.Together.OpenAPI3.Diagram.Final
{
	internal static class Namespace
	{
	}
}

namespace Elrevia.Together.OpenAPI3.Model.Elements.Kernel
{
	internal static class Namespace
	{
	}
}

namespace Elrevia.Together.OpenAPI3.Model.Elements.Collections
{
	internal static class Namespace
	{
	}
}

namespace Elrevia.Together.OpenAPI3.Model.Elements.Types
{
	internal static class Namespace
	{
	}
}

namespace Elrevia.Together.ModelBasics.Storage
{
	internal static class Namespace
	{
	}
}

namespace Elrevia.Together.InternalAPI.UI.Forms
{
	internal static class Namespace
	{
	}
}

namespace Elrevia.Together.InternalAPI.UI.Contributions
{
	internal static class Namespace
	{
	}
}

namespace Elrevia.Studio.ToolsAPI.Persistence
{
	internal static class Namespace
	{
	}
}

namespace Elrevia.Studio.Together.Commands
{
	internal static class Namespace
	{
	}
}

namespace Elrevia.Studio.Together.Docking
{
	internal static class Namespace
	{
	}
}

namespace Elrevia.Studio.Together.Drawing
{
	internal static class Namespace
	{
	}
}

namespace Elrevia.Studio.Together.Core
{
	/// <summary>The unit class of the Studio side's core unit.</summary>
	public static class _Core
	{
	}
}

namespace Elrevia.Studio.Together.Main
{
	/// <summary>The unit class of the Studio side's main unit.</summary>
	public static class _Main
	{
	}
}

namespace Elrevia.Together
{
	/// <summary>The unit class of the host's diagram unit.</summary>
	public static class _Diagram
	{
	}
}
