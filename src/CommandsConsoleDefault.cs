/*
 * Console command asset; TestCommand writes its argument to the Unity log.
 */
using Homebrew;
using UnityEngine;

[CreateAssetMenu(fileName = "CommandsDefault", menuName = "Commands/CommandsDefault")]
public class CommandsConsoleDefault : CommandsConsole
{
    [Bind]
    public void TestCommand(string name)
    {
        Debug.Log(name);
    }
}
