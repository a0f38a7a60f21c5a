/// <summary>
/// What a fisherman earns, from the upgrade it belongs to and that upgrade's level.
/// </summary>
public class FishermanProfile
{
    public UpgradeId upgradeId;
    public Core.BigInteger earningsPerSecond;
    public int level;
}
