/*
 * Runs a side-scrolling flight in which loud microphone input lifts the player, while pooled
 * obstacles found by tag are moved ahead of this transform. Start collects the pools and starts
 * DropCliffLooper, a coroutine that steps through phases gated by score: cliffs, sticks,
 * submarines with pipes, ships, then submarines with sticks. Each phase moves one randomly chosen
 * pooled object at a time to a fixed offset ahead. FixedUpdate turns loud input into upward speed,
 * and Update and OnTriggerEnter2D react to the static start and kill flags. A hit on layer 12 sets
 * kill, and wait then reloads the scene and resets the shared statics.
 */
using UnityEngine;
using System;
using System.Collections;

public class AirCraft : MonoBehaviour
{
	
		int SelectCliffIndex ;
		int SelectIndexYPosition ;
		GameObject[] HorizontalCliffs;
		GameObject[] VerticalCliffs;


	  
		/// <summary>
		/// Heights for cliff placement. Index 1 (y = 1) uses a horizontal cliff, and indexes 0 and
		/// 2 (y = 5 and -3) use vertical ones.
		/// </summary>
		int[] YPosition = { 5,1,-3 };
		float craftspeed = 30.0f;
		float forwardspeed = 3.0f;
		/// <summary>
		/// Static, so it outlives the scene reload. It is set by a layer-12 hit and cleared in
		/// wait.
		/// </summary>
		public static bool  kill = false;
		bool didzoo;
		/// <summary>
		/// The cliff moved last, so the next pick skips it and the same object is not moved twice
		/// in a row.
		/// </summary>
		GameObject PreviousCliff ;

		//marin

		int MarinX ;
		float MarinY ;
		int Pipex ;
		/// <summary>
		/// Pipe heights for the submarine phases. The chosen index also decides which PipesCliff
		/// set, if any, goes overhead.
		/// </summary>
		int[] YPositionPipe = { -2 , -3 , -4 , -5 , -6  };
		 int SelectIndexYPositionPipe;
		bool IsCliff = true;

		GameObject[] SubMarin ; GameObject[] Pipe;

		bool IsSubMarin;
		bool IsSubMarinStick;
		


		bool IsStick;
		bool IsBoat;
		bool False ;




	 	int SelectMarinIndex ;
		int SelectPipeIndex ;
	 	int SelectPipesCliff;
	 	GameObject PreviousPipe ;
		GameObject PreviousMarin;
		int PipesCliffX;
		int PipeCliffY ;
		int SelectStick;


		//Stick;

		GameObject[] PipesCliff1;
		/// <summary>
		/// The overhead pipe cliff placed last, shared by all four PipesCliff sets and by the ship
		/// phase.
		/// </summary>
		GameObject PreviousCliff1;
		GameObject[] PipesCliff2;
		GameObject[] PipesCliff3;

		GameObject GameOver ;
		GameObject[] PipesCliff4;


		GameObject[] Stick;
		int[] YPositionStick = { -5 , -3 , 3 , 4  }; int StickX ; int StickY ;
		int SelectStickIndex;
		GameObject PreviousStick;


		GameObject aircraft;

	 
		/// <summary>
		/// Made visible again by setting alpha to 1 when wait resets the run.
		/// </summary>
		public CanvasGroup canvas;




	//ship


		int shipX ;
		float shipY ; GameObject[] ship1 ; GameObject[] ship2 ; GameObject[] ship3;
		/// <summary>
		/// Added to speed on each FixedUpdate step while the run is live.
		/// </summary>
		public Vector3 gravity;

		int SelectshipIndex;
		GameObject Previousship;
		Vector3 p = new Vector3();
		int i;

		/// <summary>
		/// Start drives this once. Each inner loop is one phase: it waits, checks its score gate,
		/// then places one obstacle. Leaving a phase clears its flag and sets the next, and the
		/// outer loop re-enters on its next pass. The order is cliffs (&gt;200), then sticks
		/// (&gt;400), submarines (&gt;650), ships (&gt;900), and finally submarines with sticks,
		/// which has no exit.
		/// </summary>
		IEnumerator DropCliffLooper()
		{

	while(IsCliff || IsStick || IsSubMarin || IsBoat || IsSubMarinStick)
	{

	while(IsCliff)
				{
					// The wait comes before any array use, so Start can assign the cliff arrays
					// after starting this coroutine.
					yield return new WaitForSeconds(3.0f);
					
						if(Score.score > 200)
						{ 
					
							IsCliff = false;
							IsStick = true;
					
						
						break;
						}


					

					SelectCliffIndex = UnityEngine.Random.Range(0, VerticalCliffs.Length);

					// Rerolls until the pick is not the cliff moved last time.
					while(VerticalCliffs[SelectCliffIndex] == PreviousCliff)
					{
						
						SelectCliffIndex = UnityEngine.Random.Range(0 , VerticalCliffs.Length);
						
					}
					
					// The cast truncates: x = 10.7 gives 24.7, so the cliff is placed at 24.
					var CliffX = (int)(transform.position.x +14);
				
					// This is an index into YPosition. A value of 1 switches to the horizontal
					// pool and replaces the vertical pick made above.
					SelectIndexYPosition = UnityEngine.Random.Range(0, 3);
				
					if(SelectIndexYPosition == 1)
					{
						
						SelectCliffIndex = UnityEngine.Random.Range(0 , 2);
						while(HorizontalCliffs[SelectCliffIndex] == PreviousCliff)
						{
							SelectCliffIndex = UnityEngine.Random.Range(0 , HorizontalCliffs.Length);
						}

						HorizontalCliffs[SelectCliffIndex].transform.position = new Vector3(CliffX, YPosition[SelectIndexYPosition]);
						
						PreviousCliff = HorizontalCliffs[SelectCliffIndex];
						
						
		}
					else
					{
						VerticalCliffs[SelectCliffIndex].transform.position = new Vector3(CliffX, YPosition[SelectIndexYPosition]);
						PreviousCliff = VerticalCliffs[SelectCliffIndex];
					}
	}

				while(IsSubMarin)
					{

						yield return new WaitForSeconds(2.0f);

						
						if(Score.score > 650)
						{ 
							IsSubMarin = false;
							IsBoat = true;
							
							break;
						}

						// The submarine, pipe and overhead cliff share one column: x = 20.3 gives
						// 25.8, truncated to 25.
						MarinX = (int)(transform.position.x +5.5);
						MarinY =  -4.5f;
						Pipex = MarinX;
						SelectIndexYPositionPipe = UnityEngine.Random.Range(0, YPositionPipe.Length);
					
						SelectMarinIndex = UnityEngine.Random.Range(0 , SubMarin.Length );
						SelectPipeIndex = UnityEngine.Random.Range(0 , Pipe.Length);
						

						PipesCliffX = MarinX;
				
				
						while(SubMarin[SelectMarinIndex] == PreviousMarin)
						{
						SelectMarinIndex = UnityEngine.Random.Range(0 , SubMarin.Length );
						}

						while(Pipe[SelectPipeIndex] == PreviousPipe)
						{
						  SelectPipeIndex = UnityEngine.Random.Range(0 , Pipe.Length);
						}

							// The index is drawn against PipesCliff1's length and reused for sets
							// 2 to 4, so those sets need at least that many objects.
							SelectPipesCliff = UnityEngine.Random.Range(0 , PipesCliff1.Length);
						PipeCliffY = 5;

						// Pipe index 0 (y = -2) places no overhead cliff. Indexes 1 to 4 pick from
						// PipesCliff1 to PipesCliff4, all at y = 5.
						Pipe[SelectPipeIndex].transform.position = new Vector3(Pipex ,  YPositionPipe[SelectIndexYPositionPipe]);
						
						if(SelectIndexYPositionPipe == 1)
						{
							
							while(PipesCliff1[SelectPipesCliff] == PreviousCliff1)
							{
								SelectPipesCliff = UnityEngine.Random.Range(0 , PipesCliff1.Length);
							}
							PipesCliff1[SelectPipesCliff].transform.position = new Vector3(PipesCliffX,  PipeCliffY);
							PreviousCliff1 = PipesCliff1[SelectPipesCliff];

						}
						else if(SelectIndexYPositionPipe == 2)
							
						{
							while(PipesCliff2[SelectPipesCliff] == PreviousCliff1)
							{
								SelectPipesCliff = UnityEngine.Random.Range(0 , PipesCliff1.Length);
							}
							PipesCliff2[SelectPipesCliff].transform.position = new Vector3(PipesCliffX,  PipeCliffY);
							PreviousCliff1 = PipesCliff2[SelectPipesCliff];
						}
						else if(SelectIndexYPositionPipe == 3)

						{
							while(PipesCliff3[SelectPipesCliff] == PreviousCliff1)
							{
								SelectPipesCliff = UnityEngine.Random.Range(0 , PipesCliff1.Length);
							}
							PipesCliff3[SelectPipesCliff].transform.position = new Vector3(PipesCliffX,  PipeCliffY);
							PreviousCliff1 = PipesCliff3[SelectPipesCliff];

						}
					

						else if(SelectIndexYPositionPipe == 4)

						{
							while(PipesCliff4[SelectPipesCliff] == PreviousCliff1)
							{
								SelectPipesCliff = UnityEngine.Random.Range(0 , PipesCliff1.Length);
							}
							PipesCliff4[SelectPipesCliff].transform.position = new Vector3(PipesCliffX,  PipeCliffY);
							PreviousCliff1 = PipesCliff4[SelectPipesCliff];
						}


						// The Previous markers are updated only after placement, so the next
						// round's reroll loops exclude these objects.
						SubMarin[SelectMarinIndex].transform.position = new Vector3(MarinX , MarinY);
							PreviousMarin = SubMarin[SelectMarinIndex];
							PreviousPipe = Pipe[SelectPipeIndex];

		}


				// Final phase. It uses the same submarine, pipe and overhead-cliff layout as
				// above, but 10 units ahead and every 3 seconds, plus a stick 5 units beyond the
				// submarine.
				while(IsSubMarinStick)
				{
			        		yield return new WaitForSeconds(3.0f);
                
                MarinX = (int)(transform.position.x +10);
				MarinY =  -4.5f;
				Pipex = MarinX;
				SelectIndexYPositionPipe = UnityEngine.Random.Range(0, YPositionPipe.Length);
				
						SelectMarinIndex = UnityEngine.Random.Range(0 , SubMarin.Length );
				SelectPipeIndex = UnityEngine.Random.Range(0 , Pipe.Length);
				

						PipesCliffX = MarinX;
				SelectPipesCliff = UnityEngine.Random.Range(0 , PipesCliff1.Length);
				
						while(SubMarin[SelectMarinIndex] == PreviousMarin)
						{
						SelectMarinIndex = UnityEngine.Random.Range(0 , SubMarin.Length );
						}

						while(Pipe[SelectPipeIndex] == PreviousPipe)
						{
						  SelectPipeIndex = UnityEngine.Random.Range(0 , Pipe.Length);
						}
						
				SelectPipesCliff = UnityEngine.Random.Range(0 , PipesCliff1.Length);
						PipeCliffY = 5;

						Pipe[SelectPipeIndex].transform.position = new Vector3(Pipex ,  YPositionPipe[SelectIndexYPositionPipe]);
						
						if(SelectIndexYPositionPipe == 1)
						{
							while(PipesCliff1[SelectPipesCliff] == PreviousCliff1)
							{
								SelectPipesCliff = UnityEngine.Random.Range(0 , PipesCliff1.Length);
							}
							PipesCliff1[SelectPipesCliff].transform.position = new Vector3(PipesCliffX,  PipeCliffY);
							PreviousCliff1 = PipesCliff1[SelectPipesCliff];

						}
						else if(SelectIndexYPositionPipe == 2)
							
						{
							while(PipesCliff2[SelectPipesCliff] == PreviousCliff1)
							{
								SelectPipesCliff = UnityEngine.Random.Range(0 , PipesCliff1.Length);
							}
							PipesCliff2[SelectPipesCliff].transform.position = new Vector3(PipesCliffX,  PipeCliffY);
							PreviousCliff1 = PipesCliff2[SelectPipesCliff];
						}
						else if(SelectIndexYPositionPipe == 3)

						{
							while(PipesCliff3[SelectPipesCliff] == PreviousCliff1)
							{
								SelectPipesCliff = UnityEngine.Random.Range(0 , PipesCliff1.Length);
							}
							PipesCliff3[SelectPipesCliff].transform.position = new Vector3(PipesCliffX,  PipeCliffY);
							PreviousCliff1 = PipesCliff3[SelectPipesCliff];

						}
					

						else if(SelectIndexYPositionPipe == 4)

						{
							while(PipesCliff4[SelectPipesCliff] == PreviousCliff1)
							{
								SelectPipesCliff = UnityEngine.Random.Range(0 , PipesCliff1.Length);
							}
							PipesCliff4[SelectPipesCliff].transform.position = new Vector3(PipesCliffX,  PipeCliffY);
							PreviousCliff1 = PipesCliff4[SelectPipesCliff];
						}

								SelectStick = UnityEngine.Random.Range(0 , Stick.Length );

								while(Stick[SelectStick] == PreviousStick)
								{
									SelectStick = UnityEngine.Random.Range(0 , Stick.Length);
								}

							SubMarin[SelectMarinIndex].transform.position = new Vector3(MarinX , MarinY);

						// For example, MarinX 40 puts the stick at x = 45, at one of the
						// YPositionStick heights.
						StickX = MarinX + 5;

								SelectStickIndex = UnityEngine.Random.Range(0 , YPositionStick.Length);

						Stick[SelectStick].transform.position = new Vector3 ( StickX , YPositionStick[SelectStickIndex]);

							PreviousMarin = SubMarin[SelectMarinIndex];
							PreviousPipe = Pipe[SelectPipeIndex];

							PreviousStick = Stick[SelectStick];
					}

				while(IsStick)
	{

		yield return new WaitForSeconds(2.0f);


		
	if(Score.score > 400)
		{  IsStick = false;

			IsSubMarin = true;
			
		
			break;	}


	SelectStick = UnityEngine.Random.Range(0 , Stick.Length);



		while(Stick[SelectStick] == PreviousStick)
		{
			SelectStick = UnityEngine.Random.Range(0 , Stick.Length);
		}



// The stick goes 5.5 units ahead (truncated) at a random height. StickY holds the index into
// YPositionStick, not the height.
StickX = (int)(transform.position.x +5.5);
		StickY = UnityEngine.Random.Range(0 , YPositionStick.Length);

		Stick[SelectStick].transform.position = new Vector3 ( StickX , YPositionStick[StickY]);
		PreviousStick = Stick[SelectStick];}

	while(IsBoat)
	{
		yield return new WaitForSeconds(3.0f);
		
		if(Score.score > 900)
		{ 
			IsBoat = false;
			IsSubMarinStick = true;
			
			
			break;
		}
		// Ships sit 10 units ahead, and the size roll below sets both the ship pool and its y.
		shipX = (int)(transform.position.x + 10);
		shipY = -1f;
		SelectshipIndex = UnityEngine.Random.Range(0 , ship1.Length );

		// One index serves all three ship pools, so it is rerolled while any pool's object at that
		// index was the last ship. ship2 and ship3 therefore need at least ship1's length.
		while(ship1[SelectshipIndex] == Previousship || ship2[SelectshipIndex]== Previousship || ship3[SelectshipIndex] == Previousship)
		{
			SelectshipIndex = UnityEngine.Random.Range(0 , ship1.Length );
		}


		// 0 places ship1 at y = -1 with PipesCliff1, 1 places ship2 at -1.5 with PipesCliff2, and
		// 2 places ship3 at -2 with PipesCliff4. The overhead cliff always goes at y = 5 in the
		// same column.
		int selectshipsize = UnityEngine.Random.Range(0,3);

		SelectPipesCliff = UnityEngine.Random.Range(0 , PipesCliff1.Length);

		PipesCliffX = shipX;
		
		PipeCliffY = 5;
		
		if(selectshipsize == 0)
		{
			PipeCliffY = 5;
			while(PipesCliff1[SelectPipesCliff] == PreviousCliff1)
			{
				SelectPipesCliff = UnityEngine.Random.Range(0 , PipesCliff1.Length);
			}
			PipesCliff1[SelectPipesCliff].transform.position = new Vector3(PipesCliffX,  PipeCliffY);
			ship1[SelectshipIndex].transform.position = new Vector3(shipX , shipY);
			Previousship = ship1[SelectshipIndex];
			PreviousCliff1 = PipesCliff1[SelectPipesCliff];
			
			
		}else if(selectshipsize == 1)
		{
			while(PipesCliff2[SelectPipesCliff] == PreviousCliff1)
			{
				SelectPipesCliff = UnityEngine.Random.Range(0 , PipesCliff1.Length);
			}
			PipesCliff2[SelectPipesCliff].transform.position = new Vector3(PipesCliffX,  PipeCliffY);
			shipY = -1.5f;
			ship2[SelectshipIndex].transform.position = new Vector3(shipX , shipY);
			Previousship = ship2[SelectshipIndex];
			PreviousCliff1 = PipesCliff2[SelectPipesCliff];
			
		}else  if(selectshipsize == 2)
		{
			while(PipesCliff4[SelectPipesCliff] == PreviousCliff1)
			{
				SelectPipesCliff = UnityEngine.Random.Range(0 , PipesCliff1.Length);
			}
			PipesCliff4[SelectPipesCliff].transform.position = new Vector3(PipesCliffX,  PipeCliffY);
			shipY = -2f;
			ship3[SelectshipIndex].transform.position = new Vector3(shipX , shipY);
			Previousship = ship3[SelectshipIndex];
			PreviousCliff1 = PipesCliff4[SelectPipesCliff];
		}
	}

	}

		}


		IEnumerator go()
		{

yield return new WaitForSeconds(2.5f);



}

		/// <summary>
		/// Starting the looper before the cliff arrays are filled works because its first step is a
		/// 3-second wait. The microphone starts on the default device as a looping one-second clip
		/// at 44100 Hz, which FixedUpdate plays and analyses.
		/// </summary>
		void Start () {


StartCoroutine(go());
		// Keeps the screen from dimming during play.
		Screen.sleepTimeout = SleepTimeout.NeverSleep;

		// The pools are collected once here, so objects tagged later are not included.
		SubMarin = GameObject.FindGameObjectsWithTag("Marin");
		Pipe = GameObject.FindGameObjectsWithTag("Pipe");

		PipesCliff1 = GameObject.FindGameObjectsWithTag("PipiesCliffs1");
		PipesCliff2 = GameObject.FindGameObjectsWithTag("PipiesCliffs2");
		PipesCliff3 = GameObject.FindGameObjectsWithTag("PipiesCliffs3");
		PipesCliff4 = GameObject.FindGameObjectsWithTag("PipiesCliffs4");
		Stick = GameObject.FindGameObjectsWithTag("stick");



		ship1 = GameObject.FindGameObjectsWithTag("Ship1");
		ship2 = GameObject.FindGameObjectsWithTag("Ship2");
		ship3 = GameObject.FindGameObjectsWithTag("Ship3");


		aircraft = GameObject.FindGameObjectWithTag("Player");



		StartCoroutine(DropCliffLooper());

		VerticalCliffs = GameObject.FindGameObjectsWithTag("Cliffs");
 		HorizontalCliffs = GameObject.FindGameObjectsWithTag("horcliffs");
		

		PreviousCliff = VerticalCliffs[SelectCliffIndex];
		SelectCliffIndex = UnityEngine.Random.Range(0 , VerticalCliffs.Length );
		audio.clip = Microphone.Start(null ,true , 1, 44100);
		}
		
		Color startcolor;
		Color endcolor;
		 float t;
		// Update is called once per frame
		void Update () {
		




			// This runs every frame while start holds. When kill is also set, the assignment below
			// leaves gravity at 2 by the end of the frame.
			if(start)
			{
				GetComponent<Rigidbody2D>().gravityScale = 0.25f;



			}

			// A space press or a new first touch sets didzoo. FixedUpdate clears it after a loud
			// sample.
			if (Input.GetKeyDown(KeyCode.Space) || (Input.touchCount > 0 && Input.GetTouch(0).phase == TouchPhase.Began))
			{
				
				didzoo= true;
			
			}
	


			// While kill stays set, each frame raises gravity, stops the forward push and starts
			// wait.
			if(kill)
			{

				p.x = cameracoordinate.X;
				p.y = cameracoordinate.Y;
					GameOver = GameObject.FindGameObjectWithTag("splash");
  
				GetComponent<Rigidbody2D>().gravityScale = 2.0f;
				forwardspeed = 0.0f;
				StartCoroutine(wait());
				
			}

			

				}
	
	/// <summary>
	/// Velocity applied directly to position in FixedUpdate, separate from the Rigidbody2D's own
	/// velocity.
	/// </summary>
	Vector3 speed = Vector3.zero;
		
  /// <summary>
  /// Each physics step keeps the mic clip playing, measures loudness, clamps and applies speed,
  /// then adds lift when the input is loud.
  /// </summary>
  void FixedUpdate() {

	Vector3 up = new Vector3();
		up.y = 2f;
	
	// Keeps the microphone clip playing. If there is no clip or it is not ready, recording restarts
	// as a non-looping one-second clip.
	if (audio.isPlaying) {
			} 
			else if(audio.clip != null && audio.clip.isReadyToPlay) {
				audio.Play();
			} 
			else {
				audio.clip = Microphone.Start(null, false, 1, 44100);
			}
		
		// Takes bin 64 of a 128-bin spectrum from channel 0 and scales it by 1,000,000. The 1100
		// threshold below therefore means a raw magnitude above 0.0011.
		float level = audio.GetSpectrumData(128 ,  0 , FFTWindow.Hamming)[64] * 1000000;
			
		 // The clamp comes before gravity and lift are added, so speed can exceed 5 within a step
		 // until the next clamp.
		 speed = Vector3.ClampMagnitude(speed , 5.0f);
		
	// Movement runs only while started and not killed. Speed moves the position directly, on top
	// of the physics force pushing right.
	if(!kill && start){
		transform.position += speed * Time.deltaTime ;
		
		GetComponent<Rigidbody2D>().AddForce(Vector2.right * forwardspeed);



		speed += gravity * Time.deltaTime;

	
	}

	
	// Lift does not check start or kill. With a 0.02 s step, up adds 0.04 to y, and spacevalue is
	// added whole, not scaled by time.
	if(level > 1100 )
		{
			speed += up * Time.deltaTime;

			speed += spacevalue;
			
			didzoo = false;
			
	}
	
	
	Debug.Log(level);
	

  }
	public Vector3 spacevalue;
	/// <summary>
	/// A layer-12 hit ends the run: gravity 3 and free rotation let the craft tumble, the
	/// collider's sound plays, and wait schedules the reload. A layer-13 hit only plays the
	/// collider's sound.
	/// </summary>
	void OnTriggerEnter2D(Collider2D collider)
      {
		if(collider.gameObject.layer == 12)
		{
            kill = true;
            GetComponent<Rigidbody2D>().gravityScale = 3f;
            GetComponent<Rigidbody2D>().fixedAngle = false;

            collider.audio.Play();  
            
            StartCoroutine(wait());

		}else if(collider.gameObject.layer == 13){
			
			collider.audio.Play();  


		}
	
      }

	  /// <summary>
	  /// Static. It gates movement and gravity, and wait clears it.
	  /// </summary>
	  public static bool start = false;
		
 		/// <summary>
 		/// Hides the score text, waits 2 seconds of scaled time, and loads ZooScene. It then resets
 		/// the statics that survive the load (start, kill, the Score fields, Play.Clicked) and
 		/// freezes time with timeScale 0.
 		/// </summary>
 		IEnumerator wait()
		{
             
			

             
			GameObject.FindGameObjectWithTag("Score").GetComponent<GUIText>().enabled = false;
			yield return new WaitForSeconds(2);

			Application.LoadLevel ("ZooScene");

			start = false;

			kill = false;

			Score.score = 0;
			Score.i = 0;
			Time.timeScale = 0f;


			Play.Clicked = false;

			
			canvas.alpha = 1;
			
			forwardspeed = 3.0f;
}

}
