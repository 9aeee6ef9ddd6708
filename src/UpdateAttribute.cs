/*
 * Attribute change record pairing an integer id with a string value, both set and read directly.
 */
using System;

public class UpdateAttribute
{
    private int id;
    private String value;
    public UpdateAttribute()
    {

    }



    public int getId()
    {
        return id;
    }

    public void setId(int id)
    {
        this.id = id;
    }

    public String getValue()
    {
        return value;
    }

    public void setValue(String value)
    {
        this.value = value;
    }
}
