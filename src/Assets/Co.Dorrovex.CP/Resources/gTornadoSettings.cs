/*
 * Fills a fixed table of twelve tornado configurations, one per entry from 1XP to 12XP. Sphere
 * size, sideways range and spirt count grow with the index. initialize writes every listed field
 * of every entry and must run before tornadoList is read; until then each slot holds only default
 * values. Calling it again rewrites the same values.
 */
using UnityEngine;

public static class gTornadoSettings
{
	/// <summary>
	/// Length 12 matches indices 0 to 11; the comments label index 0 as 1XP, so XP level n maps to
	/// index n-1.
	/// </summary>
	public static mTornado[] 	tornadoList = new mTornado[12];

	/// <summary>
	/// Every entry gets duration 3.0, destroytime 4.0 (always 1.0 longer) and shereHeight -0.8.
	/// sphereScale rises by 0.1 per entry, from 0.3 at entry 0 to 1.3 at entry 10. Entries 0 to 10
	/// share the same push collider position and scale.
	/// </summary>
	public static void initialize()
	{
		//1XP
		tornadoList[0].sphereScale = new Vector3(0.3f, 0.3f, 0.3f);
		tornadoList[0].pushColliderPosition = new Vector3(-2.8f, 5.0f, -2.0f);
		tornadoList[0].shereHeight = -0.8f;
		tornadoList[0].duration = 3.0f;
		// Entry 0 has no sideways range. After it, xRange climbs 0.2, 0.3, 0.4, 0.6, 0.8, 1.0,
		// 1.2, 1.6, 2.0, 2.4 and finally 3.0, so the steps widen toward the top.
		tornadoList[0].xRange = 0.0f;
		tornadoList[0].destroytime = 4.0f;
		tornadoList[0].pushColliderScale = new Vector3(3,10,0.1f);
		// spirtCount rises in bands of four: 1 for entries 0 to 3, 2 for entries 4 to 7 and 3 for
		// entries 8 to 11.
		tornadoList[0].spirtCount = 1;

		//2XP
		tornadoList[1].sphereScale = new Vector3(0.4f, 0.4f, 0.4f);
		tornadoList[1].pushColliderPosition = new Vector3(-2.8f, 5.0f, -2.0f);
		tornadoList[1].shereHeight = -0.8f;
		tornadoList[1].duration = 3.0f;
		tornadoList[1].destroytime = 4.0f;
		tornadoList[1].xRange = 0.2f;
		tornadoList[1].pushColliderScale = new Vector3(3,10,0.1f);
		tornadoList[1].spirtCount = 1;

		//3XP
		tornadoList[2].sphereScale = new Vector3(0.5f, 0.5f, 0.5f);
		tornadoList[2].pushColliderPosition = new Vector3(-2.8f, 5.0f, -2.0f);
		tornadoList[2].shereHeight = -0.8f;
		tornadoList[2].duration = 3.0f;
		tornadoList[2].destroytime = 4.0f;
		tornadoList[2].xRange = 0.3f;

		tornadoList[2].pushColliderScale = new Vector3(3, 10, 0.1f);
		tornadoList[2].spirtCount = 1;

		//4XP
		tornadoList[3].sphereScale = new Vector3(0.6f, 0.6f, 0.6f);
		tornadoList[3].pushColliderPosition = new Vector3(-2.8f, 5.0f, -2.0f);
		tornadoList[3].shereHeight = -0.8f;
		tornadoList[3].duration = 3.0f;
		tornadoList[3].destroytime = 4.0f;
		tornadoList[3].xRange = 0.4f;
		tornadoList[3].pushColliderScale = new Vector3(3,10,0.1f);
		tornadoList[3].spirtCount = 1;

		//5XP
		tornadoList[4].sphereScale = new Vector3(0.7f, 0.7f, 0.7f);
		tornadoList[4].pushColliderPosition = new Vector3(-2.8f, 5.0f, -2.0f);
		tornadoList[4].shereHeight = -0.8f;
		tornadoList[4].duration = 3.0f;
		tornadoList[4].destroytime = 4.0f;
		tornadoList[4].xRange = 0.6f;
		tornadoList[4].pushColliderScale = new Vector3(3,10,0.1f);
		tornadoList[4].spirtCount = 2;

		//6XP
		tornadoList[5].sphereScale = new Vector3(0.8f, 0.8f, 0.8f);
		tornadoList[5].pushColliderPosition = new Vector3(-2.8f, 5.0f, -2.0f);
		tornadoList[5].shereHeight = -0.8f;
		tornadoList[5].duration = 3.0f;
		tornadoList[5].destroytime = 4.0f;
		tornadoList[5].xRange = 0.8f;
		tornadoList[5].pushColliderScale = new Vector3(3,10,0.1f);
		tornadoList[5].spirtCount = 2;

		//7XP
		tornadoList[6].sphereScale = new Vector3(0.9f, 0.9f, 0.9f);
		tornadoList[6].pushColliderPosition = new Vector3(-2.8f, 5.0f, -2.0f);
		tornadoList[6].shereHeight = -0.8f;
		tornadoList[6].duration = 3.0f;
		tornadoList[6].destroytime = 4.0f;
		tornadoList[6].xRange = 1.0f;
		tornadoList[6].pushColliderScale = new Vector3(3,10,0.1f);
		tornadoList[6].spirtCount = 2;

		//8XP
		tornadoList[7].sphereScale = new Vector3(1, 1, 1);
		tornadoList[7].pushColliderPosition = new Vector3(-2.8f, 5.0f, -2.0f);
		tornadoList[7].shereHeight = -0.8f;
		tornadoList[7].duration = 3.0f;
		tornadoList[7].destroytime = 4.0f;
		tornadoList[7].xRange = 1.2f;
		tornadoList[7].pushColliderScale = new Vector3(3,10,0.1f);
		tornadoList[7].spirtCount = 2;

		//9XP
		tornadoList[8].sphereScale = new Vector3(1.1f, 1.1f, 1.1f);
		tornadoList[8].pushColliderPosition = new Vector3(-2.8f, 5.0f, -2.0f);
		tornadoList[8].shereHeight = -0.8f;
		tornadoList[8].duration = 3.0f;
		tornadoList[8].destroytime = 4.0f;
		tornadoList[8].xRange = 1.6f;
		tornadoList[8].pushColliderScale = new Vector3(3,10,0.1f);
		tornadoList[8].spirtCount = 3;

		//10XP
		tornadoList[9].sphereScale = new Vector3(1.2f, 1.2f, 1.2f);
		tornadoList[9].pushColliderPosition = new Vector3(-2.8f, 5.0f, -2.0f);
		tornadoList[9].shereHeight = -0.8f;
		tornadoList[9].duration = 3.0f;
		tornadoList[9].destroytime = 4.0f;
		tornadoList[9].xRange = 2.0f;
		tornadoList[9].pushColliderScale = new Vector3(3,10,0.1f);
		tornadoList[9].spirtCount = 3;

		//11XP
		tornadoList[10].sphereScale = new Vector3(1.3f, 1.3f, 1.3f);
		tornadoList[10].pushColliderPosition = new Vector3(-2.8f, 5.0f, -2.0f);
		tornadoList[10].shereHeight = -0.8f;
		tornadoList[10].duration = 3.0f;
		tornadoList[10].destroytime = 4.0f;
		tornadoList[10].xRange = 2.4f;
		tornadoList[10].pushColliderScale = new Vector3(3,10,0.1f);
		tornadoList[10].spirtCount = 3;

		//12XP
		tornadoList[11].sphereScale = new Vector3(1.5f, 1.5f, 1.5f);
		// The last entry breaks the pattern: sphere scale jumps by 0.2 instead of 0.1 (1.3 to
		// 1.5), and the push collider sits at y 4.0, z -2.2 instead of y 5.0, z -2.0.
		tornadoList[11].pushColliderPosition = new Vector3(-2.8f, 4.0f, -2.2f);
		tornadoList[11].shereHeight = -0.8f;
		tornadoList[11].duration = 3.0f;
		tornadoList[11].destroytime = 4.0f;
		tornadoList[11].xRange = 3.0f;
		// Only this entry uses a push collider depth of 0.3; all the others use 0.1.
		tornadoList[11].pushColliderScale = new Vector3(3,10,0.3f);
		tornadoList[11].spirtCount = 3;
	}
}
