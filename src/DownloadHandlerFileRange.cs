using System.IO;
using UnityEngine.Networking;

/// <summary>
/// Saves a download into path + "_unfinish", asking only for the bytes after those already there (a
/// Range request; a reply that is not partial content starts the file over), and renames it to path
/// once complete.
/// </summary>
public class DownloadHandlerFileRange : DownloadHandlerScript
{
    private readonly string m_Path;
    private readonly UnityWebRequest m_Request;
    private readonly FileStream m_Stream;

    public DownloadHandlerFileRange(string path, UnityWebRequest request) : base(new byte[65536])
    {
        m_Path = path;
        m_Request = request;
        Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(path)));
        m_Stream = new FileStream(path + "_unfinish", FileMode.Append, FileAccess.Write);
        if (m_Stream.Length > 0)
        {
            request.SetRequestHeader("Range", "bytes=" + m_Stream.Length + "-");
        }
    }

    protected override void ReceiveContentLengthHeader(ulong contentLength)
    {
        if (m_Request.responseCode != 206)
        {
            m_Stream.SetLength(0);
        }
    }

    protected override bool ReceiveData(byte[] data, int dataLength)
    {
        m_Stream.Write(data, 0, dataLength);
        return true;
    }

    protected override void CompleteContent()
    {
        m_Stream.Close();
        if (File.Exists(m_Path))
        {
            File.Delete(m_Path);
        }
        File.Move(m_Path + "_unfinish", m_Path);
    }

    public override void Dispose()
    {
        m_Stream.Dispose();
    }
}
