namespace Character
{
    // As the protocol counts them: 0 down, 1 up, 2 left, 3 right.
    public enum ViewDirection
    {
        Down,
        Up,
        Left,
        Right,
        /// <summary>
        /// Unknown is 4. Add new members after it so the protocol values 0–3 stay put.
        /// </summary>
        Unknown
    }
}
