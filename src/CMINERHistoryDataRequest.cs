/// <summary>
/// 这里用的是slot的通用请求
/// </summary>
public class CMINERHistoryDataRequest : SlotBasicGameMessageRequest
{

}
