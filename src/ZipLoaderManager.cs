/// <summary>
/// Lazily created singleton holding a settingFile ZipLoader slot, null until something assigns it;
/// the private constructor makes instance the only entry.
/// </summary>
public class ZipLoaderManager
{
  private static ZipLoaderManager m_instance = (ZipLoaderManager) null;
  public ZipLoader settingFile;

  private ZipLoaderManager()
  {
    this.settingFile = (ZipLoader) null;
  }

  public static ZipLoaderManager instance
  {
    get
    {
      if (ZipLoaderManager.m_instance == null)
        ZipLoaderManager.m_instance = new ZipLoaderManager();
      return ZipLoaderManager.m_instance;
    }
  }
}
