/*
 * Rows of the FunctionOpen table for the activity help entries.
 */
public enum FUNCTION_HELP_INDEX
{
    ACTIVITY_HELP = 1,
    ACTIVITY_MATERIAL_HELP = 2,
}
