namespace DreamTown
{
    /// <summary>
    /// 敵の弾の種類です。
    /// </summary>
    enum BulletKind
    {
        Red,
        Blue,
    }
}
