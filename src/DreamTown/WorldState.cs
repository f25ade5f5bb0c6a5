namespace DreamTown
{
    /// <summary>
    /// 現実か夢か、ワールドの状態です。
    /// </summary>
    enum WorldState
    {
        Real,
        Dream,
    }
}
