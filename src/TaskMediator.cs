using System.Collections.Generic;

/// <summary>The task screen: the awards of the task just done, item id to count.</summary>
public class TaskMediator
{
    public Dictionary<uint, int> AwardListDic = new Dictionary<uint, int>();
}
