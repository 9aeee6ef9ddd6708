public class PlayerGroupResponse
{
}
