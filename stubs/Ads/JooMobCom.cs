// Stand-in for the project's JooMobCom ad SDK wrapper: no ad service; see AdNetwork.
public class JooMobCom : AdNetwork<JooMobCom>
{
}
