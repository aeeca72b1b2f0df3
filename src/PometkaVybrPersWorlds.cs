using UnityEngine;

public class PometkaVybrPersWorlds : MonoBehaviour
{
    public VyborNinja[] VybNinja;
    public bool truuu; //__________Это о том пометка в выбор персонажа вне папки magazine или в ней это нужно для локализации

    /// <summary>
    /// Copies truuu into every VybNinja entry's Worlds flag, and an empty array changes nothing.
    /// </summary>
    public void Smena()
    {
        if (truuu == false)
        {
            for (int i = 0; i < VybNinja.Length; i++)
            {
                VybNinja[i].Worlds = false;
            }
        }
        else
        {
            for (int i = 0; i < VybNinja.Length; i++)
            {
                VybNinja[i].Worlds = true;
            }
        }
    }
}
