/*
 * Draws random hand items, either a block with two random piece colours or a bomb, weighted by the
 * spawn rates in SpawnParameters.
 */
using UnityEngine;

public class SpawnGenerator
{
    public static Placeable GenerateRandomPlaceable()
    {
        int blockSpawnRate = SpawnParameters.blockSpawnRate;
        int bombSpawnRate = SpawnParameters.bombSpawnRate;
        int spawnRateRange = blockSpawnRate + bombSpawnRate;
        int spawnRate = UnityEngine.Random.Range(0, spawnRateRange);

        // Range's upper bound is exclusive. With rates 7 and 3, values 0 to 6 give a block and 7
        // to 9 a bomb, 70 against 30 percent.
        if (spawnRate < blockSpawnRate)
        {
            return GenerateRandomBlock();
        }
        else
        {
            return new Bomb();
        }
    }

    public static Block GenerateSpecificBlock(PieceColor lowerColor, PieceColor upperColor)
    {
        Piece lowerPiece = new Piece(lowerColor);
        Piece UpperPiece = new Piece(upperColor);
        // Block takes the upper piece first, then the lower.
        return new Block(UpperPiece, lowerPiece);
    }

    private static Block GenerateRandomBlock()
    {
        Piece lowerPiece = new Piece(PieceColorManager.Instance.GenerateRandomPieceColor());
        Piece upperPiece = new Piece(PieceColorManager.Instance.GenerateRandomPieceColor());
        return new Block(upperPiece, lowerPiece);
    }
}
