/// <summary>The data that a list cell (HDCellBase) is filled from.</summary>
public class CellData
{
}
