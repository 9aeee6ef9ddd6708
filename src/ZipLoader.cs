/*
 * Starts a WWW download of a named settings zip when constructed and exposes its progress through
 * loadProgress.
 */
using UnityEngine;

public class ZipLoader
{
  public WWW www;

  public ZipLoader(string zipName)
  {
    this.www = new WWW("http://files.example/file_server/data/default/ja_jp/settings/" + zipName);
  }

  public string getString(string fileName)
  {
    return string.Empty;
  }

  public float loadProgress()
  {
    return this.www.progress;
  }

  public void releaseWWW()
  {
  }
}
