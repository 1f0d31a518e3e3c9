using UnityEngine;

/// <summary>
/// Twenty level identifiers. Their order gives their integer values, so reordering changes any
/// stored or cast values.
/// </summary>
public enum LEVEL{ONE,TWO,THREE,FOUR,FIVE,SIX,SEVEN,EIGHT,NINE,TEN,ELEVEN,TWELVE,THIRTEEN,FOURTEEN,FIFTEEN,SIXTEEN,SEVENTEEN,EIGHTEEN,NINETEEN,TWENTY}
