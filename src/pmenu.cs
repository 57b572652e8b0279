/*
 * Pause menu opened by touching the knopka GUI texture. Update freezes time and raises menuon, and
 * OnGUI draws the panel selected by menuon, OptionsGUI2 or go. Each button leaves its panel by
 * clearing one flag and setting another. Restart and a confirmed Menu exit restore timeScale
 * before loading a scene by name.
 */
using UnityEngine;

public class pmenu : MonoBehaviour {
public string Restart;
public string MainMenu;

 private bool OptionsGUI2 = false;
   private bool go;
   private bool menuon;
   private bool paused;

   void Update()
   {
       // Walks touches from last to first. Any touch on knopka pauses the game, and paused makes
       // later touches do nothing until Resume clears it.
       for(int ii = Input.touchCount; ii-->0; )
       {
           Touch ti = Input.GetTouch(ii);
           if(knopka.HitTest(ti.position))
           {
           if(!paused){
           Time.timeScale = 0;
           paused = true;
           menuon = true;
           }
           }
       }
    }

public GUITexture knopka;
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
           if(GUI.Button(new Rect(Screen.width/2-25, Screen.height/2+30, 100, 30), "Restart"))
           {
               // timeScale is global and survives scene loads, so it is reset to 1 first or the
               // loaded scene would start frozen.
               Time.timeScale = 1;
               Application.LoadLevel(Restart);
           }
           // This only opens the Yes/No confirmation, and time stays frozen until Yes. It is drawn
           // below Grafon, at +90 against +60.
           if(GUI.Button(new Rect(Screen.width/2-25, Screen.height/2+90, 100, 30), "Menu"))
               {
               menuon = false;
               go = true;
           }
           if(GUI.Button(new Rect(Screen.width/2-25, Screen.height/2+60, 100, 30), "Grafon"))
           {
               
                menuon=false;
                OptionsGUI2 =true;
           }
       }
 if(OptionsGUI2 == true)
       {
           if(GUI.Button(new Rect(Screen.width/2-25, Screen.height/2, 100, 30), "Max"))
           {
              // Sets quality level indices; the panel stays open and the game stays paused after
              // each choice.
              QualitySettings.SetQualityLevel(6);

           }
           if(GUI.Button(new Rect(Screen.width/2-25, (Screen.height/2)+31, 100, 30), "Normal"))
           {
              QualitySettings.SetQualityLevel(3);
           }
           if(GUI.Button(new Rect(Screen.width/2-25, (Screen.height/2)+61, 100, 30), "Low"))
               {
                   QualitySettings.SetQualityLevel(1);
              
           }
           if(GUI.Button(new Rect(Screen.width/2-25, (Screen.height/2)+91, 100, 30), "BACK"))
           {
               OptionsGUI2 = false;
               menuon = true;
           }
       }
       if(go == true)
               {
                if(GUI.Button(new Rect(Screen.width/2-55, Screen.height/2, 100, 30), "Yes"))
                   {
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
