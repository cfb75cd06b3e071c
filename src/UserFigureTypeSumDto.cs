/// <summary>
/// Pairs a figure type with an integer sum for that type.
/// </summary>
public class UserFigureTypeSumDto
{
    public TaldeTec.FigureType Type { get; set; }
    public int Sum { get; set; }
}
