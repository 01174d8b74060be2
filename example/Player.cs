// Does the Unity player's part and no more: starts LoadBack and presses Next at each line read.
using System;
using System.Reflection;

public static class Player
{
    public static LoadBack Start()
    {
        var loadBack = new LoadBack { inputFieldURL = new(), txtLabel = new(), pagShow = new(), imgShow = new(), btnNext = new() };
        typeof(LoadBack).GetMethod("Start", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(loadBack, null);
        return loadBack;
    }

    public static void Main()
    {
        for (var loadBack = Start(); ; loadBack.btnNext.onClick.Invoke())
        {
            var texture = loadBack.imgShow.sprite?.texture;
            Console.WriteLine($"{loadBack.pagShow.text}\n{loadBack.txtLabel.text}\n{texture?.width}x{texture?.height}");
            if ((loadBack.inputFieldURL.text = Console.ReadLine()) == null) return;
        }
    }
}
