using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Does Unity's part: loads scene 0 and runs frames of 0.02 s from lines on standard input, each
/// zero or more KeyCode names held and an optional frame count; it prints what shows at the start
/// and after each line.
/// </summary>
public static class Program {

    public static void Main() {
        Scenes.Register();
        Host.LoadScene(0);
        int frame = 0;
        Print(frame);
        string line;
        while ((line = Console.ReadLine()) != null) {
            List<string> words = new List<string>(line.Split(' ', StringSplitOptions.RemoveEmptyEntries));
            int count = 1;
            if (words.Count > 0 && int.TryParse(words[words.Count - 1], out int given)) {
                count = given;
                words.RemoveAt(words.Count - 1);
            }
            KeyCode[] keys = words.ConvertAll(word => Enum.Parse<KeyCode>(word, true)).ToArray();
            for (int i = 0; i < count; i++, frame++)
                Host.Frame(0.02f, keys);
            Print(frame);
        }
    }

    /// <summary>
    /// The frame, the scene, and each active object that shows a sprite or a text.
    /// </summary>
    private static void Print(int frame) {
        Console.WriteLine("frame " + frame + ", scene " + Host.scene);
        foreach (Component shown in UnityEngine.Object.FindObjectsOfType(typeof(Component))) {
            SpriteRenderer sprite = shown as SpriteRenderer;
            GUIText text = shown as GUIText;
            if (!sprite && !text)
                continue;
            string look = sprite ? (sprite.sprite ? sprite.sprite.name : "no sprite") : "alpha " + Math.Round(text.color.a, 2);
            Vector3 at = shown.transform.position;
            Console.WriteLine("  " + shown.name + " (" + (Math.Round(at.x, 2) + 0) + ", " + (Math.Round(at.y, 2) + 0) + ") " + look);
        }
    }
}
