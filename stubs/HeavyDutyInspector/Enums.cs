// Stand-in for the HeavyDutyInspector plug-in: the header style, alignment and colour choices used by ComplexHeader.
namespace HeavyDutyInspector
{
    public enum Style
    {
        Box
    }

    public enum Alignment
    {
        Center
    }

    public enum ColorEnum
    {
        White,
        Yellow
    }
}
