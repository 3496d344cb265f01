// Stand-in for the project's GDTCom ad SDK wrapper: no ad service; see AdNetwork.
public class GDTCom : AdNetwork<GDTCom>
{
}
