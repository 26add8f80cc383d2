/*
 * Holds one eagerly created instance behind a private constructor and has no other members.
 */
using UnityEngine;

public class DBManager
{
    public static readonly DBManager instance = new DBManager();

    private DBManager()
    {
    }
}
