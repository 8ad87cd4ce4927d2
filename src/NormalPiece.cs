/// <summary>
/// The ordinary coloured piece (pieceTypes[0]).
/// </summary>
public class NormalPiece : PieceDefinition {
}
