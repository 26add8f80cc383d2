/*
 * The localization object Game creates with the managers. Texts are looked up by key through
 * Game.GetLanguageByKey in the Language table, so it holds no state of its own.
 */
public class SGLocalization
{
}
