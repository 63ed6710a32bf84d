// Stand-in for the Syncfusion WPF diagram library: the enumerations of the diagram API.
namespace Syncfusion.Windows.Diagram
{
    /// <summary>How a connector runs from its head to its tail.</summary>
    public enum ConnectorType { Straight, Orthogonal, Bezier, Polyline }

    /// <summary>The mark drawn at an end of a connector.</summary>
    public enum DecoratorShape { None, Arrow, Circle }

    /// <summary>How a connector's label template is shown; None hides it.</summary>
    public enum LabelOrientation { None, RadialInward }

    /// <summary>When a node draws its connection ports: always, never, or only under the mouse.</summary>
    public enum PortVisibility { Visible, Hidden, Auto }

    /// <summary>What a drag on the page draws while drawing tools are on.</summary>
    public enum DrawingTools { Rectangle, Connector }

    /// <summary>The outline of a node, drawn with its CustomPathStyle.</summary>
    public enum Shapes { Rectangle }

    /// <summary>The automatic layout a model asks for.</summary>
    public enum LayoutType { None, Tree }

    /// <summary>Where a laid-out tree sits vertically on the page.</summary>
    public enum LayoutVerticalAlignment { Top, Center }
}
