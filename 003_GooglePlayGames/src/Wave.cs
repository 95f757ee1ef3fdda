/*
 * Finds a path on a cell grid by wave propagation. getPoints copies the grid into a work array
 * padded with a wall ring, marking free cells 254 and missing or occupied cells 255, seeds the
 * finish with 0 and marks the start 253. scanArray spreads step numbers outward from the finish
 * until they reach the start. The path is then traced from the start by stepping to the
 * lowest-numbered neighbour until 0 is reached. Odd and even values of the second index use
 * different diagonal neighbours.
 */
using System.Collections.Generic;

public class Wave
{
	/// <summary>
	/// Each pass sweeps the grid and gives every free neighbour of a cell holding pass the value
	/// pass + 1. It returns true once such a cell touches the start. Walls and numbered cells are
	/// never overwritten, so each cell keeps its smallest step count to the finish.
	/// </summary>
	private static bool scanArray(int[,] work)
	{
		// вся дорожка должна быть закрашена в 254 цвет
		int pass = 0;
		// When pass reaches 60 the scan returns false, so a start farther than about 60 steps away
		// counts as unreachable.
		int maxpass = 60;
		// Only dimension 0 is read, so the array is treated as square, and the loops skip the wall
		// ring at 0 and size + 1.
		int size = work.GetLength(0)-2;
		
		while (true){
			for (int i = 1; i <= size; i++) {
				for (int j = 1; j <= size; j++) {
					int z = j/2;
					if (work[i,j]==pass){
						// 2*z differs from j exactly when j is odd. An odd j takes the diagonals
						// on row i - 1 and an even j those on row i + 1, which gives six
						// neighbours with the four straight ones.
						if (2*z!=j){
							if(work[i-1,j-1]==254){work[i-1,j-1]=pass+1;}
							else if(work[i-1,j-1]==253) {return true;}
							if(work[i-1,j+1]==254){work[i-1,j+1]=pass+1;}
							else if(work[i-1,j+1]==253) {return true;}
						}
						
						if (2*z==j){
							if(work[i+1,j-1]==254){work[i+1,j-1]=pass+1;}
							else if(work[i+1,j-1]==253) {return true;}
							if(work[i+1,j+1]==254){work[i+1,j+1]=pass+1;}
							else if(work[i+1,j+1]==253) {return true;}
						}
						
						if (work[i+1,j]==254)
							{work[i+1,j]=pass+1;}
						else if(work[i+1,j]==253) {return true;}
						
						if(work[i-1,j]==254)
							{work[i-1,j]=pass+1;}
						else if(work[i-1,j]==253) {return true;}
						
						if(work[i,j+1]==254)
							{work[i,j+1]=pass+1;}
						else if(work[i,j+1]==253) {return true;}
						
						if(work[i,j-1]==254)
							{work[i,j-1]=pass+1;}
						else if(work[i,j-1]==253) {return true;}
						
					}
					if(pass == maxpass) {return false;}
				}
			}
			pass = pass + 1;
		}
	}
	
	public static List<OffsetCoord> getPoints(OffsetCoord start, OffsetCoord finish, Cell[,] groundsMatrix)
	{
		int size = groundsMatrix.GetLength(0);
		int[,] work = new int[size+2, size+2];
		List<OffsetCoord> resultPointsList = new List<OffsetCoord>();
		resultPointsList.Add(start); // добавляем стартовую точку 

		//работаем с временным массивом - последовательное заполнение
		// где occupiedGround() == null - 255
		// where occupiedGround() != null - color == 255
		//  where occupiedGround() == allowed - color == 254
		for (int i=0; i<size; i++){
			for (int j=0; j<size; j++){
				// groundsMatrix[j,i] goes to work[j+1,i+1], keeping the index order and shifting
				// by one to leave room for the wall ring.
				if (groundsMatrix[j,i] == null) {
					work[j+1,i+1]=255;
				} else if (groundsMatrix[j,i].occupiedBy != null) {
					work[j+1,i+1]=255;
				} else {
					work[j+1,i+1]=254;
				}
			}
		}
		
		// по краю поля идет кольцо стенок
		for (int i = 0; i <= size + 1; i++) {
			work[0,i]=255;
			work[i,0]=255;
			work[size+1,i]=255;
			work[i,size+1]=255;
		}
		
		// последняя ячейка закрашивается в 0 цвет
		work[finish.serverX, finish.serverY] = 0;
		
		//стартовая клетка = цвет 253
		work[start.serverX, start.serverY] = 253;
		
		//если нашли путь в массиве work
		if (scanArray(work)) {
			// The start's lowest neighbour holds the pass that reached it, and each step moves to
			// a neighbour one lower. For example, a scan that stopped at pass 2 yields start, the
			// cells holding 2 and 1, then the finish.
			int currentX = start.serverX;
			int currentY = start.serverY;
			int currentPass = 0;
			int currentColor = work[currentX, currentY];
			
			int nextX = currentX;
			int nextY = currentY;
			
			while (work[currentX, currentY] != 0) { // пока задняя часть пути не станет = 0
				
				int z = currentY/2;
				// задаём значения для перебора
				if (currentX != 0) {
					nextX = currentX-1;
					nextY = currentY;
					currentColor = work[currentX-1,currentY];
					// Only strictly smaller values replace the candidate, so on ties the earliest
					// neighbour checked wins.
					if (work[currentX+1,currentY] < currentColor) {
						currentColor = work[currentX+1,currentY];
						nextX = currentX+1;
						nextY = currentY;
					}
				}
				
				if (currentX == 0) {
					nextX = currentX+1;
					nextY = currentY;
					currentColor = work[currentX+1,currentY];
					if (work[currentX-1,currentY] < currentColor) {
						currentColor = work[currentX-1,currentY];
						nextX = currentX-1;
						nextY = currentY;
					}
				}
				
				if ((2*z) == currentY) {
					// (нечетные строки) сравниваем со ячейками(see-alt): юго-вост, юго-зап
					if (work[currentX+1,currentY-1] < currentColor) {
						currentColor = work[currentX+1,currentY-1];
						nextX = currentX+1;
						nextY = currentY-1;
					}
					if (work[currentX+1,currentY+1] < currentColor) {
						currentColor = work[currentX+1,currentY+1];
						nextX = currentX+1;
						nextY = currentY+1;
					}
				}
				
				if ((2*z) != currentY) {
					// (четные строки) сравниваем со ячейками(see-alt): сев-вост, сев-зап
					if (work[currentX-1,currentY-1] < currentColor) {
						currentColor = work[currentX-1,currentY-1];
						nextX = currentX-1;
						nextY = currentY-1;
					}
					if (work[currentX-1,currentY+1] < currentColor) {
						currentColor = work[currentX-1,currentY+1];
						nextX = currentX-1;
						nextY = currentY+1;
					}
				}
				
				//при любом раскладе
				if (work[currentX,currentY+1] < currentColor) {
					// сравниваем со ячейкой (see-alt): юг
					currentColor = work[currentX,currentY+1];
					nextX = currentX;
					nextY = currentY+1;
				}
				
				if (work[currentX,currentY-1] < currentColor) {
					// сравниваем со ячейкой(see-alt): сев
					currentColor = work[currentX,currentY-1];
					nextX = currentX;
					nextY = currentY-1;
				}
				
				currentPass = currentPass+1;//следующий ход
				currentX = nextX;
				currentY = nextY;
				
				// Each step, the finish included, is added as a new OffsetCoord built from the
				// work indices.
				OffsetCoord newCoords = OffsetCoord.createByServerCoords(currentX, currentY);
				resultPointsList.Add(newCoords);		
			}
			return resultPointsList;
		} else {
			// With no path found, only the start point is returned. This branch is also taken when
			// start equals finish, because the 253 mark overwrites the 0 seed.
			return resultPointsList;
		}
	}
}
