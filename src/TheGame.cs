/*
 * Single shared holder of the current GameState, created on first access. GameLogic writes it to
 * gate answers and panels, and UnVisable reads it.
 */
using UnityEngine;
/// <summary>
/// 游戏状态
/// </summary>
public  class TheGame{
    static readonly object locker = new object();
    static TheGame sInstance = null;

    public static TheGame Instance{
        get{
            // Double-checked lock: the outer test skips locking once the instance exists, and the
            // inner test stops two threads that both saw null from creating two instances.
            if (sInstance == null){
                lock(locker){
                    if (sInstance == null){
                        sInstance = new TheGame();
                    }
                }
            }
            return sInstance;
        }
    }

    /// <summary>
    /// Holds the default GameState value until it is first set.
    /// </summary>
    private GameState currentState;
    private TheGame(){
        
    }
    /// <summary>
    /// 当前状态
    /// </summary>
    public GameState CurrentState{
        get{return currentState;}
        set{currentState = value;}
    }
	
}
