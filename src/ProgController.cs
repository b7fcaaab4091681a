/*
 * Turns two pieces of global state into a current stage. CheckProgresionAndLevel maps
 * globales.totalLifeMeters to a previous, current and next progression and a level number.
 * WarmChallengeCheck maps the flags in globales.challengeIndex to a previous, current and next
 * challenge and an index. Both test ascending thresholds or indexes in separate if blocks, so the
 * last match overwrites earlier ones. The results live in static fields that other scripts read
 * directly, such as the remaining-distance label and the coin sound pitch. Until a method runs,
 * those readers see only CERO, the zero default of both enums.
 */
using UnityEngine;

public class ProgController : MonoBehaviour {

	/// <summary>
	/// CheckProgresionAndLevel sets all three of these together. Readers cast them to int, where
	/// the value is the meter threshold of that stage.
	/// </summary>
	public static progression prevProgression;
	public static progression currentProgression;
	public static progression nextProgression;
	/// <summary>
	/// WarmChallengeCheck sets these. nextChallenge cast to int is the target that the
	/// remaining-distance label counts down against.
	/// </summary>
	public static challenge prevChallenge;
	public static challenge currentChallenge;
	public static challenge nextChallenge;

	/// <summary>
	/// Finds the highest threshold that totalLifeMeters has reached. Every if is tested in turn and
	/// each match overwrites the one before, which only works because the progression values
	/// ascend. Example: 1000 meters passes CERO, UNO, DOS and TRES (800) but not CUATRO (1600),
	/// leaving prev DOS, current TRES, next CUATRO and level 3. A negative total matches nothing
	/// and leaves the fields and level as they were.
	/// </summary>
	public static void  CheckProgresionAndLevel(){

		print ("TOTAL LIFE METERS " + globales.totalLifeMeters);
		// The CERO block runs for any non-negative total and sets the baseline that later blocks
		// overwrite, so a total below 200 ends at level 0 rather than a stale level.
		if (globales.totalLifeMeters >= (int)progression.CERO) {//0

			prevProgression = progression.CERO;
			currentProgression = progression.CERO;
			nextProgression = progression.UNO;
			globales.level = 0;
		}

		if (globales.totalLifeMeters >= (int)progression.UNO) {//200

			prevProgression = progression.CERO;
			currentProgression = progression.UNO;
			nextProgression = progression.DOS;
			globales.level = 1;

		}
		if (globales.totalLifeMeters >= (int)progression.DOS) {//400

			prevProgression = progression.UNO;
			currentProgression = progression.DOS;
			nextProgression = progression.TRES;
			globales.level = 2;
		}
			
		if (globales.totalLifeMeters >= (int)progression.TRES) {//800
			prevProgression = progression.DOS;
			currentProgression = progression.TRES;
			nextProgression = progression.CUATRO;
			globales.level = 3;
		}
		
		if (globales.totalLifeMeters >= (int)progression.CUATRO) {//1600
			prevProgression = progression.TRES;
			currentProgression = progression.CUATRO;
			nextProgression = progression.CINCO;
			globales.level = 4;
		}

		
		if (globales.totalLifeMeters >= (int)progression.CINCO) {//2400
			
			prevProgression = progression.CUATRO;
			currentProgression = progression.CINCO;
			nextProgression = progression.SEIS;
			globales.level = 5;
			
		}
		if (globales.totalLifeMeters >= (int)progression.SEIS) {//3600
			
			prevProgression = progression.CINCO;
			currentProgression = progression.SEIS;
			nextProgression = progression.SIETE;
			globales.level = 6;
		}
		
		if (globales.totalLifeMeters >= (int)progression.SIETE) {//4800
			
			prevProgression = progression.SEIS;
			currentProgression = progression.SIETE;
			nextProgression = progression.OCHO;
			globales.level = 7;
		}
		
		
		if (globales.totalLifeMeters >= (int)progression.OCHO) {//6600
			
			prevProgression = progression.SIETE;
			currentProgression = progression.OCHO;
			nextProgression = progression.NUEVE;
			globales.level = 8;
		}
		
		// At or above the last threshold, next wraps round to CERO, so anything that subtracts
		// from (int)nextProgression starts from zero in this stage.
		if (globales.totalLifeMeters >= (int)progression.NUEVE) {//12000
			
			prevProgression = progression.OCHO;
			currentProgression = progression.NUEVE;
			nextProgression = progression.CERO;
			globales.level = 9;
		}
		print ("CHECK PROGRESSION LVL " + currentProgression + " NEXT " + nextProgression);
	}
	
	/// <summary>
	/// Picks the highest index whose flag in globales.challengeIndex is true, because later blocks
	/// overwrite earlier ones. With flags 0, 1 and 5 set, the result is index 5 with prev UNO,
	/// current CINCO and next SEIS. If no flag is true, nothing is assigned and the previous
	/// results stay. Every index up to 39 is read, so an array shorter than 40 throws
	/// IndexOutOfRangeException.
	/// </summary>
	public static void WarmChallengeCheck(){

		if (globales.challengeIndex[0] == true) {
			
			prevChallenge = challenge.CERO;
			currentChallenge = challenge.CERO;
			nextChallenge = challenge.UNO;
			globales.currentChallengeIndex = 0;
			
		}
		if (globales.challengeIndex[1] == true) {
			
			prevChallenge = challenge.CERO;
			currentChallenge = challenge.UNO;
			nextChallenge = challenge.DOS;
			globales.currentChallengeIndex = 1;
			
		}
		if (globales.challengeIndex[2] == true) {
			
			prevChallenge = challenge.UNO;
			currentChallenge = challenge.DOS;
			// Next equals current here, so the target after index 2 stays at 40.
			nextChallenge = challenge.DOS;
			globales.currentChallengeIndex = 2;
		}
		
		if (globales.challengeIndex[3] == true) {
			prevChallenge = challenge.DOS;
			currentChallenge = challenge.DOS;
			nextChallenge = challenge.UNO;
			globales.currentChallengeIndex = 3;
		}
		
		if (globales.challengeIndex[4] == true) {
			prevChallenge = challenge.DOS;
			currentChallenge = challenge.UNO;
			nextChallenge = challenge.CINCO;
			globales.currentChallengeIndex = 4;
		}

		
		if (globales.challengeIndex[5] == true) {
			prevChallenge = challenge.UNO;
			currentChallenge = challenge.CINCO;
			nextChallenge = challenge.SEIS;
			globales.currentChallengeIndex = 5;
			
		}
		
		
		
		if (globales.challengeIndex[6] == true) {
			prevChallenge = challenge.CINCO;
			currentChallenge = challenge.SEIS;
			nextChallenge = challenge.SIETE;
			globales.currentChallengeIndex = 6;
		}
		
		if (globales.challengeIndex[7] == true) {
			prevChallenge = challenge.SEIS;
			currentChallenge = challenge.SIETE;
			nextChallenge = challenge.SIETE;
			globales.currentChallengeIndex = 7;
		}
		
		
		if (globales.challengeIndex[8] == true) {
			prevChallenge = challenge.SIETE;
			currentChallenge = challenge.SIETE;
			nextChallenge = challenge.NUEVE;
			globales.currentChallengeIndex = 8;
		}

		if (globales.challengeIndex[9] == true) {
			
			prevChallenge = challenge.SIETE;
			currentChallenge = challenge.NUEVE;
			nextChallenge = challenge.UNO;
			globales.currentChallengeIndex = 9;
		}
		
		if (globales.challengeIndex[10] == true) {
			
			prevChallenge = challenge.NUEVE;
			currentChallenge = challenge.UNO;
			nextChallenge = challenge.DOS;
			globales.currentChallengeIndex = 10;
		}
		if (globales.challengeIndex[11] == true) {
			
			prevChallenge = challenge.UNO;
			currentChallenge = challenge.DOS;
			nextChallenge = challenge.UNO;
			globales.currentChallengeIndex = 11;
		}
		if (globales.challengeIndex[12] == true) {
			
			prevChallenge = challenge.DOS;
			currentChallenge = challenge.UNO;
			nextChallenge = challenge.NUEVE;
			globales.currentChallengeIndex = 12;
		}
		if (globales.challengeIndex[13] == true) {
			
			prevChallenge = challenge.UNO;
			currentChallenge = challenge.NUEVE;
			nextChallenge = challenge.SIETE;
			globales.currentChallengeIndex = 13;
		}
		if (globales.challengeIndex[14] == true) {
			
			prevChallenge = challenge.NUEVE;
			currentChallenge = challenge.SIETE;
			nextChallenge = challenge.NUEVE;
			globales.currentChallengeIndex = 14;
		}
		
		if (globales.challengeIndex[15] == true) {
			
			prevChallenge = challenge.SIETE;
			currentChallenge = challenge.NUEVE;
			nextChallenge = challenge.DOS;
			globales.currentChallengeIndex = 15;
		}
		if (globales.challengeIndex[16] == true) {
			
			prevChallenge = challenge.NUEVE;
			currentChallenge = challenge.DOS;
			nextChallenge = challenge.UNO;
			globales.currentChallengeIndex = 16;
		}
		if (globales.challengeIndex[17] == true) {
			
			prevChallenge = challenge.DOS;
			currentChallenge = challenge.UNO;
			nextChallenge = challenge.DOS;
			globales.currentChallengeIndex = 17;
		}
		if (globales.challengeIndex[18] == true) {
			prevChallenge = challenge.UNO;
			currentChallenge = challenge.DOS;
			nextChallenge = challenge.DOS;
			globales.currentChallengeIndex = 18;
		}
		if (globales.challengeIndex[19] == true) {
			
			prevChallenge = challenge.DOS;
			currentChallenge = challenge.DOS;
			nextChallenge = challenge.SEIS;
			globales.currentChallengeIndex = 19;
		}
		
		if (globales.challengeIndex[20] == true) {
			
			prevChallenge = challenge.DOS;
			currentChallenge = challenge.SEIS;
			nextChallenge = challenge.DOS;
			globales.currentChallengeIndex = 20;
		}
		if (globales.challengeIndex[21] == true) {
			
			prevChallenge = challenge.SEIS;
			currentChallenge = challenge.DOS;
			nextChallenge = challenge.DOS;
			globales.currentChallengeIndex = 21;
		}
		
		// From index 22 through 39, every block assigns DOS to all three fields, so only
		// currentChallengeIndex tells these stages apart and the target stays 40.
		if (globales.challengeIndex[22] == true) {
			
			prevChallenge = challenge.DOS;
			currentChallenge = challenge.DOS;
			nextChallenge = challenge.DOS;
			globales.currentChallengeIndex = 22;
		}
		if (globales.challengeIndex[23] == true) {
			
			prevChallenge = challenge.DOS;
			currentChallenge = challenge.DOS;
			nextChallenge = challenge.DOS;
			globales.currentChallengeIndex = 23;
		}
		if (globales.challengeIndex[24] == true) {
			prevChallenge = challenge.DOS;
			currentChallenge = challenge.DOS;
			nextChallenge = challenge.DOS;
			globales.currentChallengeIndex = 24;
		}
		if (globales.challengeIndex[25] == true) {
			
			prevChallenge = challenge.DOS;
			currentChallenge = challenge.DOS;
			nextChallenge = challenge.DOS;
			globales.currentChallengeIndex = 25;
		}
		
		if (globales.challengeIndex[26] == true) {
			
			prevChallenge = challenge.DOS;
			currentChallenge = challenge.DOS;
			nextChallenge = challenge.DOS;
			globales.currentChallengeIndex = 26;
		}
		if (globales.challengeIndex[27] == true) {
			
			prevChallenge = challenge.DOS;
			currentChallenge = challenge.DOS;
			nextChallenge = challenge.DOS;
			globales.currentChallengeIndex = 27;
		}
		if (globales.challengeIndex[28] == true) {
			prevChallenge = challenge.DOS;
			currentChallenge = challenge.DOS;
			nextChallenge = challenge.DOS;
			globales.currentChallengeIndex = 28;
		}
		if (globales.challengeIndex[29] == true) {
			
			prevChallenge = challenge.DOS;
			currentChallenge = challenge.DOS;
			nextChallenge = challenge.DOS;
			globales.currentChallengeIndex = 29;
		}
		
		if (globales.challengeIndex[30] == true) {
			
			prevChallenge = challenge.DOS;
			currentChallenge = challenge.DOS;
			nextChallenge = challenge.DOS;
			globales.currentChallengeIndex = 30;
		}
		if (globales.challengeIndex[31] == true) {
			
			prevChallenge = challenge.DOS;
			currentChallenge = challenge.DOS;
			nextChallenge = challenge.DOS;
			globales.currentChallengeIndex = 31;
		}
		if (globales.challengeIndex[32] == true) {
			prevChallenge = challenge.DOS;
			currentChallenge = challenge.DOS;
			nextChallenge = challenge.DOS;
			globales.currentChallengeIndex = 32;
		}
		if (globales.challengeIndex[33] == true) {
			
			prevChallenge = challenge.DOS;
			currentChallenge = challenge.DOS;
			nextChallenge = challenge.DOS;
			globales.currentChallengeIndex = 33;
		}
		
		if (globales.challengeIndex[34] == true) {
			
			prevChallenge = challenge.DOS;
			currentChallenge = challenge.DOS;
			nextChallenge = challenge.DOS;
			globales.currentChallengeIndex = 34;
		}
		if (globales.challengeIndex[35] == true) {
			
			prevChallenge = challenge.DOS;
			currentChallenge = challenge.DOS;
			nextChallenge = challenge.DOS;
			globales.currentChallengeIndex = 35;
		}
		if (globales.challengeIndex[36] == true) {
			prevChallenge = challenge.DOS;
			currentChallenge = challenge.DOS;
			nextChallenge = challenge.DOS;
			globales.currentChallengeIndex = 36;
		}
		if (globales.challengeIndex[37] == true) {
			
			prevChallenge = challenge.DOS;
			currentChallenge = challenge.DOS;
			nextChallenge = challenge.DOS;
			globales.currentChallengeIndex = 37;
		}
		
		if (globales.challengeIndex[38] == true) {
			
			prevChallenge = challenge.DOS;
			currentChallenge = challenge.DOS;
			nextChallenge = challenge.DOS;
			globales.currentChallengeIndex = 38;
		}
		if (globales.challengeIndex[39] == true) {
			
			prevChallenge = challenge.DOS;
			currentChallenge = challenge.DOS;
			nextChallenge = challenge.DOS;
			globales.currentChallengeIndex = 39;
		}

		

		
		// Several challenge names share one value, so ToString may print another name with the
		// same value, such as TRES where DOS was assigned.
		print ("WARM CHECK challenge lvl " + currentChallenge + " NEXT " + nextChallenge);
	}


	/// <summary>
	/// Each value is the totalLifeMeters threshold for that stage. CheckProgresionAndLevel depends
	/// on these rising from CERO to NUEVE.
	/// </summary>
	public enum progression:int{
		CERO = 0,
		UNO = 200,
		DOS = 400,
		TRES = 800,
		CUATRO = 1600,
		CINCO = 2400,
		SEIS = 3600,
		SIETE = 4800,
		OCHO = 6600,
		NUEVE = 12000,
		
	}
	
	
	/// <summary>
	/// Values are targets read through an int cast, not separate identities. Many names share a
	/// value (UNO, CUATRO, D0, D2 and D7 are all 30), so any two of them compare equal.
	/// </summary>
	public enum challenge:int{
		CERO = 0,
		UNO = 30,
		DOS = 40, 
		TRES = 40,
		CUATRO = 30,
		CINCO = 50,
		SEIS = 90,
		SIETE = 80,
		OCHO = 80,
		NUEVE = 60,
		D0 = 30,
		D1= 40,
		D2 = 30, 
		D3 = 60,
		D4= 80,
		D5 = 60,
		D6= 40,
		D7 = 30, 
		D8 = 40,
		D9= 40,
		V0 = 90,
		V1= 40,
		V2 = 40, 
		V3 = 40, 
		V4= 40,
		V5 = 40, 
		V6= 40, 
		V7 = 40, 
		V8= 40,
		V9 = 40,
		T0 = 40,
		T1= 40,
		T2 = 40, 
		T3 = 40, 
		T4= 40,
		T5 = 40, 
		T6= 40, 
		T7 = 40, 
		T8= 40,
		T9 = 40,
		C0 = 40,
		C1 = 40,
	}
}; 
