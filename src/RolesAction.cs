//
//  角色状态类
//

public class KEY_ACTION
{
    // 待机
    public const int Idle = 1;           
    // 站起            
    public const int StandUp = 2;        
    // 爬下           
    public const int StandDown = 3;      
    // 下蹲待机         
    public const int DownIdle = 4;       
    // 死亡          
    public const int Die = 5;            
    // 行走           
    public const int Walk = 6;           
    // 惊吓         
    public const int Scare = 7;          
    // 受击           
    public const int Hurt = 8;           
    // 跑动         
    public const int Run = 9;    
    // 下蹲走动        
    public const int DownWalk = 10;      
    // 跌倒     
    public const int Fall = 11;      
    // 最大数量     
    public const int MAX = 12;           
}

/// <summary>
/// The strings are Animator state names that RoleControl passes to ChangeAni as literals, for
/// example walk in WalkEnter. scare holds the same name as die, because ScareEnter plays the die
/// clip.
/// </summary>
public class RoleActionName
{
    // 待机
    public const string idle = "idle";
    // 站起            
    public const string stand_up = "stand_up";        
    // 爬下           
    public const string stand_down = "stand_down";      
    // 下蹲待机         
    public const string down_idle = "down_idle";       
    // 死亡          
    public const string die = "die";            
    // 行走           
    public const string walk = "walk";           
    // 惊吓         
    public const string scare = "die";          
    // 受击           
    public const string hurt = "hurt";          
    // 跑动         
    public const string run = "run";           
    // 下蹲走动        
    public const string down_walk = "down_walk";        
    // 跌倒     
    public const string fall = "fall";     
}
