/*
 * Declares two small enums: a diagram kind and drawable parts, Ring and Wire.
 */
namespace TopologyGraphic.Enums
{
	public enum DiagramType
	{
		MainDiagram,
		OtherDiagram
	}

	public enum DrawingParts
	{
		Ring,
		Wire
	}
}
