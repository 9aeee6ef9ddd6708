public class ELFSeatInfo
{
}
