namespace DreamTown
{
    /// <summary>
    /// 値を持たないことを表す型です。敵の動きは毎フレーム Unit.I を返します。
    /// </summary>
    sealed class Unit
    {
        public static readonly Unit I = new Unit();

        private Unit()
        {
        }
    }
}
