/// <summary>
/// Holds one facephoto string, which this class lets callers set but not read.
/// </summary>
public class CFacePhotoChangeRequest
{
    private string facephoto;

    public void setFacephoto(string facephoto)
    {
        this.facephoto = facephoto;
    }
}
