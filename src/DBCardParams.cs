using System.Collections.Generic;
using ZalteNia;

/// <summary>
/// One row of the server's card collection as RWJsonUtil.GetCardsParams reads it: the codes
/// that Card.ExtractCardsParams turns into Card.Params and Ability.Params.
/// </summary>
public class DBCardParams
{
    public int Id;
    public int RaceCode;
    public int AffiliationCode;
    public int Amount;
    public int RaritytCode;
    public int TargetCode;
    public int EffectCode;
    public int Power;
    public int Craftable;
    public List<int> ClickPermissions = new List<int>();
    public List<GameEnlargedCardExtraInfo.Type> EnlargedCardExtraInfo = new List<GameEnlargedCardExtraInfo.Type>();
}
