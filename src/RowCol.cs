/*
 * A serializable grid coordinate that holds a row and a column, with setters, getters, equality
 * checks and conversion to a row-major flat index.
 */
using UnityEngine;

[System.Serializable]
public struct RowCol
{
    
    public int m_Row;
    public int m_Col;
    
    
    public RowCol(int row, int col)
    {
        m_Row = row;
        m_Col = col;
    }


    public void SetCellData(int row, int col)
    {
        m_Row = row;
        m_Col = col;
    }


    public int GetCol()
    {
        return m_Col;
    }


    public int GetRow()
    {
        return m_Row;
    }


    /// <summary>
    /// Row-major index: with maxColumns 5, row 2 and col 3 give 2*5+3 = 13.
    /// </summary>
    public int GetIndex1D(int maxColumns)
    {
        return m_Row * maxColumns + m_Col;
    }


    public static int GetIndex1D(int row, int col, int maxColumns)
    {
        return row * maxColumns + col;
    }

    
    /// <summary>
    /// The ref overload compares without copying the other struct. Both overloads return true only
    /// when row and column both match.
    /// </summary>
    public bool IsSameCell(ref RowCol other)
    {
        if (m_Row != other.m_Row || m_Col != other.m_Col)
        {
            return false;
        }

        return true;
    }


    public bool IsSameCell(RowCol other)
    {
        if (m_Row != other.m_Row || m_Col != other.m_Col)
        {
            return false;
        }

        return true;
    }
	
	
}
