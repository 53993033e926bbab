public enum ViewType
{
    Start,
    Game,
    End,
    Game2,
    End2
}
