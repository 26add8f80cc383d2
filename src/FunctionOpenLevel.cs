/*
 * Rows of the FunctionOpen table (the magic box is row 15, as MainSceneWndComponent reads it).
 */
public enum FunctionOpenLevel
{
    MagicalBox = 15,
}
