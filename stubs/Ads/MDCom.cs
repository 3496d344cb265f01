// Stand-in for the project's MDCom ad SDK wrapper: no ad service; see AdNetwork.
public class MDCom : AdNetwork<MDCom>
{
}
