/// <summary>
/// The content-type byte follows the length prefix. CONTENT_TYPE_HAND_SHAKE marks both the client
/// hello and the server reply.
/// </summary>
public class TalsConstance
{
    /// <summary>
    /// パケットの種類：アプリケーションデータ
    /// </summary>
    public const byte CONTENT_TYPE_APP_DATA = 3;

    /// <summary>
    /// パケットの種類：ハンドシェイク
    /// </summary>
    public const byte CONTENT_TYPE_HAND_SHAKE = 2;

    /// <summary>
    /// ハンドシェイク種別：サーバーハロー
    /// </summary> 
    public const byte HAND_SHAKE_TYPE_SERVER_HELLO = 1;

    /// <summary>
    /// サーバーからのサーバーとの認証確認用乱数
    /// </summary>
    public const int SERVER_HELLO_SIZE = 32;

}
