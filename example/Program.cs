using System;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.SceneManagement;

// Plays the engine's part: builds the level, holds the typed keys for the typed frames and steps the game.
var inicio = new ValorVector { inicialVector = new Vector2(0, 0.5f) };
Host.AddScene("Nivel1", () => Nivel.Construir(inicio, "Nivel2"));
Host.AddScene("Nivel2", () => Nivel.Construir(inicio, "Nivel1"));
SceneManager.LoadScene("Nivel1");
Host.Step();

string linea;
while ((linea = Console.ReadLine()) != null)
{
    var partes = Regex.Match(linea.Trim(), @"^([adwsl]+|-)(?:\s+(\d+))?$");
    if (!partes.Success)
    {
        Console.WriteLine("usage: keys to hold (a, d, w, s, l; - for none) and frames of 0.02 s, e.g. 'd 50', 'dw 5', 'l', '- 100'");
        continue;
    }
    Host.Hold(partes.Groups[1].Value.Where(char.IsLetter).Select(c => Enum.Parse<KeyCode>(c.ToString(), true)).ToArray());
    Host.Step(partes.Groups[2].Success ? int.Parse(partes.Groups[2].Value) : 1);
    var heroe = GameObject.FindGameObjectWithTag("Player");
    var vidas = heroe.GetComponent<Vidas>();
    Console.WriteLine($"t {Time.time:0.00} {SceneManager.GetActiveScene().name}: hero at {heroe.transform.position}, lives {vidas.vida}, hearts {vidas.corazones.Count(c => c.active)}, boots {PlayerPrefs.GetInt("tieneBotas")}, keys {PlayerPrefs.GetInt("llaveAmarrilla")}");
}
