/// <summary>
/// STATUS_* values are what GetKeyChangeState returns, and IsKeyChangeCompleted is true only at
/// STATUS_FINISH. MAX_DATA_PACKAGE_SIZE is 32 × 1024 × 1024 bytes, and a received length prefix
/// above it throws. The 48-byte master key is split into 16-byte pieces at offsets 0 and 32.
/// </summary>
public class NetConstance
{
    /// <summary>
    /// byte 大小：1byte
    /// </summary>
    public const int BYTE_SIZE = 1;

    /// <summary>
    /// ushort 大小：2byte
    /// </summary>
    public const int SHORT_SIZE = 2;

    /// <summary>
    /// uint32 大小：4byte
    /// </summary>
    public const int UINT32_SIZE = 4;

    /// <summary>
    /// MasterKey大小：48
    /// </summary>
    public const int PARA_MASTER_KEY_SIZE = 48;

    /// <summary>
    /// 可接受封包大小
    /// </summary>
    public const int MAX_DATA_PACKAGE_SIZE = 33554432;

    /// <summary>
    /// ハンドシェイク中
    /// </summary>
    public const int STATUS_HAND_SHAKE = 6;
    /// <summary>
    /// Cipherを切り替える
    /// </summary>
    public const int STATUS_CHANGE_CIPHER = 7;
    /// <summary>
    /// ServerからのCipherを受け取る
    /// ChangeCipheiコマンド
    /// </summary>
    public const int STATUS_RECEIVE_SERVER_CIPHER = 8;
    /// <summary>
    /// ハンドシェイク終了
    /// </summary>
    public const int STATUS_FINISH = 777;
    /// <summary>
    /// 失敗
    /// </summary>
    public const int STATUS_WRONG = 333;

    /// <summary>
    /// SocketKeyのState
    /// </summary>
    public const int PARA_KEY_STATUS = 0;
    /// <summary>
    /// ServerからのRandom
    /// </summary>
    public const int PARA_KEY_SERVER_RANDOM = 1;
    /// <summary>
    /// ClientからのRandom
    /// </summary>
    public const int PARA_KEY_CLIENT_RANDOM = 2;
    /// <summary>
    /// KeyPair
    /// </summary>
    public const int PARA_KEY_KEY_PAIR = 3;
    /// <summary>
    /// Key
    /// </summary>
    public const int PARA_KEY_KEY = 4;
    /// <summary>
    /// Mac
    /// </summary>
    public const int PARA_KEY_MAC_KEY = 5;
    /// <summary>
    /// MasterKey
    /// </summary>
    public const int PARA_KEY_MASTER_KEY = 6;
    /// <summary>
    /// 暗号化アルゴリズム
    /// </summary>
    public const int PARA_KEY_CIPHER_ALGO = 7;
    /// <summary>
    /// メッセージ認証コードアルゴリズム
    /// </summary>
    public const int PARA_KEY_HMAC_ALGO = 8;
    /// <summary>
    /// 送信パケットの回数
    /// </summary>
    public const int PARA_KEY_ENCRYPT_COUNT = 9;
    /// <summary>
    /// 受信パケットの回数
    /// </summary>
    public const int PARA_KEY_DECRYPT_COUNT = 10;
    /// <summary>
    /// Macのパイト数
    /// </summary>
    public const int PARA_KEY_MAC_SIZE = 11;

    /// <summary>
    /// Serverからの暗号
    /// </summary>
    public const int PARA_KEY_SERVER_CIPHER = 12;

    /// <summary>
    /// Serverからの暗号Object
    /// </summary>
    public const int PARA_KEY_SERVER_CIPHER_OBJECT = 13;

    /// <summary>
    /// 暗号化Key
    /// </summary>
    public const int PARA_KEY_ENCRYPT_KEY = 14;

    /// <summary>
    /// Equals the number of PARA_KEY indexes, 0 through 14.
    /// </summary>
    public const int PARA_KEY_MAX_SIZE = 15;




}
