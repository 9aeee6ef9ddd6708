/*
 * Holds one record of plain integers: a node id, six position values, an X and a Y adjustment for
 * each position, and r, g and b values. Each field has its own get/set pair, and no member reads
 * or changes any other field, so the setters can be called in any order. A getter returns 0 until
 * its setter runs, because the constructor assigns nothing.
 */
using UnityEngine;

public class YZWZLinePosData
{
    //节点ID
    private int id;
    //位置1
    private int pos1;
    //位置2
    private int pos2;
    //位置3
    private int pos3;
    //位置4
    private int pos4;
    //位置5
    private int pos5;
    //位置6
    private int pos6;
    //位置1调节X
    private int pos1_Adj_X;
    //位置1调节Y
    private int pos1_Adj_Y;
    //位置2调节X
    private int pos2_Adj_X;
    //位置2调节Y
    private int pos2_Adj_Y;
    //位置3调节X
    private int pos3_Adj_X;
    //位置3调节Y
    private int pos3_Adj_Y;
    //位置4调节X
    private int pos4_Adj_X;
    //位置4调节Y
    private int pos4_Adj_Y;
    //位置5调节X
    private int pos5_Adj_X;
    //位置5调节Y
    private int pos5_Adj_Y;
    //位置6调节X
    private int pos6_Adj_X;
    //位置6调节Y
    private int pos6_Adj_Y;
    //r
    private int r;
    //g
    private int g;

    //b
    private int b;

    /// <summary>
    /// Leaves every field at 0; for example, after setId(3), getId() returns 3 while getPos1()
    /// still returns 0.
    /// </summary>
    public YZWZLinePosData()
    {

    }

    public int getPos1()
    {
        return pos1;
    }

    /// <summary>
    /// Stores the value as given, with no range check. pos1, pos1_Adj_X and pos1_Adj_Y are separate
    /// fields, so changing one leaves the other two as they were.
    /// </summary>
    public void setPos1(int pos1)
    {
        this.pos1 = pos1;
    }

    public int getPos2()
    {
        return pos2;
    }

    public void setPos2(int pos2)
    {
        this.pos2 = pos2;
    }

    public int getPos3()
    {
        return pos3;
    }

    public void setPos3(int pos3)
    {
        this.pos3 = pos3;
    }

    public int getPos4()
    {
        return pos4;
    }

    public void setPos4(int pos4)
    {
        this.pos4 = pos4;
    }

    public int getPos5()
    {
        return pos5;
    }

    public void setPos5(int pos5)
    {
        this.pos5 = pos5;
    }

    public int getId()
    {
        return id;
    }

    /// <summary>
    /// Overwrites the id without any uniqueness check, so two records can hold the same id.
    /// </summary>
    public void setId(int id)
    {
        this.id = id;
    }

    public int getPos6()
    {
        return pos6;
    }

    public void setPos6(int pos6)
    {
        this.pos6 = pos6;
    }

    /// <summary>
    /// Returns the stored X adjustment unchanged; no member here adds it to pos1.
    /// </summary>
    public int getPos1_Adj_X()
    {
        return pos1_Adj_X;
    }

    public void setPos1_Adj_X(int pos1_Adj_X)
    {
        this.pos1_Adj_X = pos1_Adj_X;
    }

    public int getPos1_Adj_Y()
    {
        return pos1_Adj_Y;
    }

    public void setPos1_Adj_Y(int pos1_Adj_Y)
    {
        this.pos1_Adj_Y = pos1_Adj_Y;
    }

    public int getPos2_Adj_X()
    {
        return pos2_Adj_X;
    }

    public void setPos2_Adj_X(int pos2_Adj_X)
    {
        this.pos2_Adj_X = pos2_Adj_X;
    }

    public int getPos2_Adj_Y()
    {
        return pos2_Adj_Y;
    }

    public void setPos2_Adj_Y(int pos2_Adj_Y)
    {
        this.pos2_Adj_Y = pos2_Adj_Y;
    }

    public int getPos3_Adj_X()
    {
        return pos3_Adj_X;
    }

    public void setPos3_Adj_X(int pos3_Adj_X)
    {
        this.pos3_Adj_X = pos3_Adj_X;
    }

    public int getPos3_Adj_Y()
    {
        return pos3_Adj_Y;
    }

    public void setPos3_Adj_Y(int pos3_Adj_Y)
    {
        this.pos3_Adj_Y = pos3_Adj_Y;
    }

    public int getPos4_Adj_X()
    {
        return pos4_Adj_X;
    }

    public void setPos4_Adj_X(int pos4_Adj_X)
    {
        this.pos4_Adj_X = pos4_Adj_X;
    }

    public int getPos4_Adj_Y()
    {
        return pos4_Adj_Y;
    }

    public void setPos4_Adj_Y(int pos4_Adj_Y)
    {
        this.pos4_Adj_Y = pos4_Adj_Y;
    }

    public int getPos5_Adj_X()
    {
        return pos5_Adj_X;
    }

    public void setPos5_Adj_X(int pos5_Adj_X)
    {
        this.pos5_Adj_X = pos5_Adj_X;
    }

    public int getPos5_Adj_Y()
    {
        return pos5_Adj_Y;
    }

    public void setPos5_Adj_Y(int pos5_Adj_Y)
    {
        this.pos5_Adj_Y = pos5_Adj_Y;
    }

    public int getPos6_Adj_X()
    {
        return pos6_Adj_X;
    }

    public void setPos6_Adj_X(int pos6_Adj_X)
    {
        this.pos6_Adj_X = pos6_Adj_X;
    }

    public int getPos6_Adj_Y()
    {
        return pos6_Adj_Y;
    }

    public void setPos6_Adj_Y(int pos6_Adj_Y)
    {
        this.pos6_Adj_Y = pos6_Adj_Y;
    }

    public int getR()
    {
        return r;
    }

    /// <summary>
    /// Accepts any int, including values below 0 or above 255, with no clamping; setG and setB work
    /// the same way.
    /// </summary>
    public void setR(int r)
    {
        this.r = r;
    }

    public int getG()
    {
        return g;
    }

    public void setG(int g)
    {
        this.g = g;
    }

    /// <summary>
    /// If setB was never called, this returns 0, so a record whose colour setters were all skipped
    /// reads as r = g = b = 0.
    /// </summary>
    public int getB()
    {
        return b;
    }

    public void setB(int b)
    {
        this.b = b;
    }
}
