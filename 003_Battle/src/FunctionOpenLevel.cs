/*
 * Rows of the FunctionOpen table.
 */
public enum FunctionOpenLevel
{
    MagicalBox = 1,
}
