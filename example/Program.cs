using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Does Unity's part: loads scene 0 and runs frames of 0.02 s from lines on standard input, each
/// zero or more KeyCode names held and an optional frame count; after each line it prints what
/// shows.
/// </summary>
public static class Program {

    public static void Main() {
        Scenes.Register();
        Host.LoadScene(0);
        int frame = 0;
        string line;
        while ((line = Console.ReadLine()) != null) {
            List<string> words = new List<string>(line.Split(' ', StringSplitOptions.RemoveEmptyEntries));
            int count = 1;
            if (words.Count > 0 && int.TryParse(words[words.Count - 1], out count))
                words.RemoveAt(words.Count - 1);
            else
                count = 1;
            KeyCode[] keys = words.ConvertAll(word => Enum.Parse<KeyCode>(word, true)).ToArray();
            for (int i = 0; i < count; i++, frame++)
                Host.Frame(0.02f, keys);

            Console.WriteLine("frame " + frame + ", scene " + Host.scene);
            foreach (UnityEngine.Object shown in UnityEngine.Object.FindObjectsOfType(typeof(Component))) {
                SpriteRenderer sprite = shown as SpriteRenderer;
                GUIText text = shown as GUIText;
                if (sprite || text) {
                    Vector3 at = ((Component)shown).transform.position;
                    string look = sprite ? (sprite.sprite ? sprite.sprite.name : "none") : "alpha " + text.color.a.ToString("0.#");
                    Console.WriteLine("  " + shown.name + " (" + at.x.ToString("0.##") + ", " + at.y.ToString("0.##") + ") " + look);
                }
            }
        }
    }
}
