/// <summary>
/// Command names sent to the puppet; many callers send them as literal strings, so values must
/// stay in sync with those.
/// </summary>
public class LeadPupCommand {
    /// <summary>
    /// Build issues this command once every state exists, so the pup starts in the overridable idle
    /// state.
    /// </summary>
    public const string IDLE = "idle";
    public const string WALK = "walk";
	public const string MOVELEFT = "left";
	public const string MOVERIGHT = "right";

 	public const string STOP = "stop";
	/// <summary>
	/// LeadPup ignores a jump while the gameplay controller is waiting for interaction.
	/// </summary>
	public const string JUMP = "jump";
    public const string FORWARD_JUMP = "forwardjump";
    /// <summary>
    /// LeadPup.Execute issues FALL on every step that vertical velocity is below mFallingVelocity.
    /// FALL reuses the glide state in falling mode.
    /// </summary>
    public const string FALL = "fall";
	public const string DOUBLE_JUMP = "doublejump";

	public const string NONE = "none";

	public const string GLIDE = "glide";
	public const string GLIDE_TRANSITION = "glide_transition";
	public const string GLIDE_DOWN = "glide_down";

    public const string LAND = "land";

     public const string DAZED = "dazed";

	/// <summary>
	/// Selects the waiting-for-jump state in LeadPup and does not change its state field.
	/// </summary>
	public const string WAIT_FOR_JUMP = "waiting_for_jump";
	public const string WAIT_FOR_ACTION = "wait_for_action";

	public const string IDLE_NO_OVERRIDE = "idle_no_override";

    public const string HIT_WALL = "hit_wall";
    public const string SLIDE_TO_STOP_COMPLETE = "slide_to_stop_complete";
	public const string BACKPEDAL_FOR_JUMP = "backpedal_for_jump";

	public const string SCRIPTED_JUMP = "scripted_jump";
	public const string SCRIPTED_GLIDE = "scripted_glide";
	public const string SCRIPTED_LAND = "scripted_land";

	public const string SLIP_ON_ICE = "slip_on_ice";
	public const string SHAKE = "shake";
}
