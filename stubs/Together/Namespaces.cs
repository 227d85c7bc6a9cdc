// Stand-in for namespaces of the Together host that the ECO performers import and call nothing in.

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
