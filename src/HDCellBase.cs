/*
 * Base cell component; UpdateData and Refresh are empty virtual hooks for subclasses.
 */
using UnityEngine;

public class HDCellBase : MonoBehaviour
{
	public int m_index;

	public virtual void UpdateData(CellData data, int refreshType)
	{
	}

	public virtual void Refresh()
	{
	}
}
