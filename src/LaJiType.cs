/// <summary>
/// The four bins, in the order QuestionBank's banks and the bin indexes use.
/// </summary>
public enum LaJiType
{
    Gan,
    Shi,
    HuiShou,
    YouHai
}
