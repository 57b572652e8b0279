/*
 * Pauses on Escape by setting Time.timeScale to 0 and shows a Resume/Menu panel in OnGUI. Menu
 * swaps to a Yes/No confirmation that either loads the MainMenu scene or returns to the panel.
 */
using UnityEngine;

public class pmenu1 : MonoBehaviour {
public string Restart;
public string MainMenu;

   private bool OptionsGUI2 = false;
   private bool go;
   private bool menuon;
   private bool paused;

void Update()
{
     if(Input.GetKeyDown(KeyCode.Escape))
           {
           // Escape while paused does nothing. Only Resume clears paused, so Escape never closes
           // the menu.
           if(!paused){
           Time.timeScale = 0;
           paused = true;
           menuon = true;
           }
           }
    }

   void OnGUI()
   {
       if(menuon == true)
       {
           if(GUI.Button(new Rect(Screen.width/2-25, Screen.height/2, 100, 30), "Resume"))
           {
               menuon = false;
               paused = false;
               Time.timeScale = 1;
           }
    
            if(GUI.Button(new Rect(Screen.width/2-25, Screen.height/2+90, 100, 30), "Menu"))
               {
               menuon = false;
               go = true;
           }
       }
       if(go == true)
               {
                if(GUI.Button(new Rect(Screen.width/2-55, Screen.height/2, 100, 30), "Yes"))
                   {
                       // Restored before loading because timeScale persists across scene loads.
                       Time.timeScale = 1;
                       Application.LoadLevel(MainMenu);
                   }
                   if(GUI.Button(new Rect(Screen.width/2+55, Screen.height/2, 100, 30), "No"))
                   {
                       go = false;
                       menuon = true;
                   }
               }
   }
}
