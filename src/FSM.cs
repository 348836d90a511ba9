/// <summary>
/// Tracks a character's action state and changes it only when processEvent receives an event
/// allowed from the current state; any other pairing is ignored. Each state has enter and leave
/// events. A transition fires the old state's leave handlers, records the old state as the last
/// state, switches, then fires the new state's enter handlers, passing the same object to both.
/// Dead can be left only through Revive. Rolling leads only back to Idle, while Hited and Skill
/// lead only to Idle or Dead. A separate back state is stored and returned for callers, but
/// transitions never change it.
/// </summary>
public class FSM
{
    /// <summary>
    /// Each state pairs an enter and a leave delegate type; the public events below add and remove
    /// handlers on private delegate fields, which stay null while nothing is subscribed and are
    /// checked for null before every call.
    /// </summary>
    public delegate void _OnIdleEnter(object obj);
    public delegate void _OnIdleLeave(object obj);
    private _OnIdleEnter _onIdleEnter;
    private _OnIdleLeave _onIdleLeave;
    public event _OnIdleEnter OnIdleEnter
    {
        add { _onIdleEnter += value; }
        remove { _onIdleEnter -= value; }
    }
    public event _OnIdleLeave OnIdleLeave
    {
        add { _onIdleLeave += value; }
        remove { _onIdleLeave -= value; }
    }

    /// <summary>
    /// Run handlers fire on every entry to Run, including a Run_To_Pos received while already
    /// running.
    /// </summary>
    public delegate void _OnRunEnter(object obj);
    public delegate void _OnRunLeave(object obj);
    private _OnRunEnter _onRunEnter;
    private _OnRunLeave _onRunLeave;
    public event _OnRunEnter OnRunEnter
    {
        add { _onRunEnter += value; }
        remove { _onRunEnter -= value; }
    }
    public event _OnRunLeave OnRunLeave
    {
        add { _onRunLeave += value; }
        remove { _onRunLeave -= value; }
    }

    /// <summary>
    /// Hit handlers belong to the Hited state, which the Hit event enters from Idle, Run or Attack.
    /// </summary>
    public delegate void _OnHitEnter(object obj);
    public delegate void _OnHitLeave(object obj);
    private _OnHitEnter _onHitEnter;
    private _OnHitLeave _onHitLeave;
    public event _OnHitEnter OnHitEnter
    {
        add { _onHitEnter += value; }
        remove { _onHitEnter -= value; }
    }
    public event _OnHitLeave OnHitLeave
    {
        add { _onHitLeave += value; }
        remove { _onHitLeave -= value; }
    }

    /// <summary>
    /// Dead enter handlers fire on Death from Attack, Hited, Idle, Run or Skill; Dead leave
    /// handlers fire only on Revive.
    /// </summary>
    public delegate void _OnDeadEnter(object obj);
    public delegate void _OnDeadLeave(object obj);
    private _OnDeadEnter _onDeadEnter;
    private _OnDeadLeave _onDeadLeave;
    public event _OnDeadEnter OnDeadEnter
    {
        add { _onDeadEnter += value; }
        remove { _onDeadEnter -= value; }
    }
    public event _OnDeadLeave OnDeadLeave
    {
        add { _onDeadLeave += value; }
        remove { _onDeadLeave -= value; }
    }

    /// <summary>
    /// Attack is entered from Idle or Run by the Attack event; an Attack event while already
    /// attacking is ignored.
    /// </summary>
    public delegate void _OnAttackEnter(object obj);
    public delegate void _OnAttackLeave(object obj);
    private _OnAttackEnter _onAttackEnter;
    private _OnAttackLeave _onAttackLeave;
    public event _OnAttackEnter OnAttackEnter
    {
        add { _onAttackEnter += value; }
        remove { _onAttackEnter -= value; }
    }
    public event _OnAttackLeave OnAttackLeave
    {
        add { _onAttackLeave += value; }
        remove { _onAttackLeave -= value; }
    }
    /// <summary>
    /// Roll enters Rolling from Idle, Run or Attack, and only Back_To_Idle leaves it, so Death or
    /// Hit while rolling does nothing.
    /// </summary>
    public delegate void _OnRollEnter(object obj);
    public delegate void _OnRollLeave(object obj);
    private _OnRollEnter _onRollEnter;
    private _OnRollLeave _onRollLeave;
    public event _OnRollEnter OnRollEnter
    {
        add { _onRollEnter += value; }
        remove { _onRollEnter -= value; }
    }
    public event _OnRollLeave OnRollLeave
    {
        add { _onRollLeave += value; }
        remove { _onRollLeave -= value; }
    }

    /// <summary>
    /// Use_Skill enters Skill from Idle, Run or Attack; while in Skill, only Death and Back_To_Idle
    /// are acted on.
    /// </summary>
    public delegate void _OnSkillEnter(object obj);
    public delegate void _OnSkillLeave(object obj);
    private _OnSkillEnter _onSkillEnter;
    private _OnSkillLeave _onSkillLeave;
    public event _OnSkillEnter OnSkillEnter
    {
        add { _onSkillEnter += value; }
        remove { _onSkillEnter -= value; }
    }
    public event _OnSkillLeave OnSkillLeave
    {
        add { _onSkillLeave += value; }
        remove { _onSkillLeave -= value; }
    }

    /// <summary>
    /// Attack is the first member and so the zero value, which is what _backState holds until
    /// setBackState is called.
    /// </summary>
    public enum State
    {
        Attack,
        Dead,
        Hited,
        Idle,
        Rolling,
        Run,
        Skill,
    };
    /// <summary>
    /// Returns the member's own name as text; a value cast from an integer outside the enum falls
    /// through to Unknown.
    /// </summary>
    public string stateName(State state)
    {
        switch (state)
        {
            case State.Attack:
                return "Attack";
            case State.Dead:
                return "Dead";
            case State.Hited:
                return "Hited";
            case State.Idle:
                return "Idle";
            case State.Rolling:
                return "Rolling";
            case State.Run:
                return "Run";
            case State.Skill:
                return "Skill";
            default:
                return "Unknown";
        }
    }

    /// <summary>
    /// Events are requests, and whether one causes a transition depends on the current state in
    /// processEvent. Run and Run_To_Pos lead to the same transition into Run wherever both are
    /// accepted, but only Run_To_Pos is also accepted while already in Run.
    /// </summary>
    public enum Event
    {
        Attack,
        Back_To_Idle,
        Death,
        Hit,
        Revive,
        Roll,
        Run,
        Run_To_Pos,
        Use_Skill,
    };

    /// <summary>
    /// _lastState changes only when a transition happens, so an ignored event leaves both it and
    /// _currentState untouched.
    /// </summary>
    private State _currentState;
    private State _lastState;
    /// <summary>
    /// processEvent never reads this; it is only stored and returned.
    /// </summary>
    private State _backState;


    /// <summary>
    /// Starts in Idle with lastState also Idle, so lastState reports Idle until the first
    /// transition; no enter handler fires for this starting state.
    /// </summary>
    public FSM()
    {
        _currentState = State.Idle;
        _lastState = _currentState;
    }

    public State currentState()
    {
        return _currentState;
    }

    public State lastState()
    {
        return _lastState;
    }

    public State getBackState()
    {
        return _backState;
    }

    /// <summary>
    /// Returns the state it was given so a caller can set and use it in one expression.
    /// </summary>
    public State setBackState(State stat)
    {
        _backState = stat;
        return stat;
    }

    /// <summary>
    /// Switches on the current state, then tests the event against that state's accepted events in
    /// order; the first match performs the transition and breaks out. Example: in Run, Hit fires
    /// OnRunLeave, sets lastState to Run and currentState to Hited, then fires OnHitEnter with the
    /// same obj. Leave handlers run while currentState is still the old state; enter handlers run
    /// after the switch, so a nested processEvent from an enter handler acts on the new state.
    /// </summary>
    public void processEvent(Event events, object obj = null)
    {
        switch (_currentState)
        {
            // From Attack, every event except Attack and Revive ends the attack.
            case State.Attack:
                if (events == Event.Use_Skill)
                {
                    // Leave handlers fire before the state fields change, so they still see the
                    // old currentState.
                    if (_onAttackLeave != null) { _onAttackLeave(obj); }
                    
                    _lastState = _currentState;
                    _currentState = State.Skill;
                    // Enter handlers fire after the change, so currentState is Skill and lastState
                    // is Attack when they run.
                    if (_onSkillEnter != null) { _onSkillEnter(obj); }
                    break;
                }
                if (events == Event.Death)
                {
                    if (_onAttackLeave != null) { _onAttackLeave(obj); }
                    
                    _lastState = _currentState;
                    _currentState = State.Dead;
                    if (_onDeadEnter != null) { _onDeadEnter(obj); }
                    break;
                }
                if (events == Event.Back_To_Idle)
                {
                    if (_onAttackLeave != null) { _onAttackLeave(obj); }
                    
                    _lastState = _currentState;
                    _currentState = State.Idle;
                    if (_onIdleEnter != null) { _onIdleEnter(obj); }
                    break;
                }
                if (events == Event.Run)
                {
                    if (_onAttackLeave != null) { _onAttackLeave(obj); }
                    
                    _lastState = _currentState;
                    _currentState = State.Run;
                    if (_onRunEnter != null) { _onRunEnter(obj); }
                    break;
                }
                // Same transition as the Run event above.
                if (events == Event.Run_To_Pos)
                {
                    if (_onAttackLeave != null) { _onAttackLeave(obj); }
                    
                    _lastState = _currentState;
                    _currentState = State.Run;
                    if (_onRunEnter != null) { _onRunEnter(obj); }
                    break;
                }
                if (events == Event.Hit)
                {
                    if (_onAttackLeave != null) { _onAttackLeave(obj); }
                    
                    _lastState = _currentState;
                    _currentState = State.Hited;
                    if (_onHitEnter != null) { _onHitEnter(obj); }
                    break;
                }
                if (events == Event.Roll)
                {
                    if (_onAttackLeave != null) { _onAttackLeave(obj); }
                    
                    _lastState = _currentState;
                    _currentState = State.Rolling;
                    if (_onRollEnter != null) { _onRollEnter(obj); }
                    break;
                }
                // Any other event while attacking, including another Attack or Revive, is ignored.
                break;

            // A dead character reacts only to Revive, which returns it to Idle; Death, Hit and all
            // other events are ignored.
            case State.Dead:
                if (events == Event.Revive)
                {
                    if (_onDeadLeave != null) { _onDeadLeave(obj); }
                    
                    _lastState = _currentState;
                    _currentState = State.Idle;
                    if (_onIdleEnter != null) { _onIdleEnter(obj); }
                    break;
                }
                break;

            // While hit, only Back_To_Idle and Death are acted on, so a second Hit does not fire
            // the hit handlers again.
            case State.Hited:
                if (events == Event.Back_To_Idle)
                {
                    if (_onHitLeave != null) { _onHitLeave(obj); }
                    
                    _lastState = _currentState;
                    _currentState = State.Idle;
                    if (_onIdleEnter != null) { _onIdleEnter(obj); }
                    break;
                }
                if (events == Event.Death)
                {
                    if (_onHitLeave != null) { _onHitLeave(obj); }
                    
                    _lastState = _currentState;
                    _currentState = State.Dead;
                    if (_onDeadEnter != null) { _onDeadEnter(obj); }
                    break;
                }
                break;

            // Idle accepts every event except Back_To_Idle and Revive.
            case State.Idle:
                if (events == Event.Run)
                {
                    if (_onIdleLeave != null) { _onIdleLeave(obj); }
                    
                    _lastState = _currentState;
                    _currentState = State.Run;
                    if (_onRunEnter != null) { _onRunEnter(obj); }
                    break;
                }
                if (events == Event.Use_Skill)
                {
                    if (_onIdleLeave != null) { _onIdleLeave(obj); }
                    
                    _lastState = _currentState;
                    _currentState = State.Skill;
                    if (_onSkillEnter != null) { _onSkillEnter(obj); }
                    break;
                }
                if (events == Event.Death)
                {
                    if (_onIdleLeave != null) { _onIdleLeave(obj); }
                    
                    _lastState = _currentState;
                    _currentState = State.Dead;
                    if (_onDeadEnter != null) { _onDeadEnter(obj); }
                    break;
                }
                if (events == Event.Attack)
                {
                    if (_onIdleLeave != null) { _onIdleLeave(obj); }
                    
                    _lastState = _currentState;
                    _currentState = State.Attack;
                    if (_onAttackEnter != null) { _onAttackEnter(obj); }
                    break;
                }
                if (events == Event.Run_To_Pos)
                {
                    if (_onIdleLeave != null) { _onIdleLeave(obj); }
                    
                    _lastState = _currentState;
                    _currentState = State.Run;
                    if (_onRunEnter != null) { _onRunEnter(obj); }
                    break;
                }
                if (events == Event.Hit)
                {
                    if (_onIdleLeave != null) { _onIdleLeave(obj); }
                    
                    _lastState = _currentState;
                    _currentState = State.Hited;
                    if (_onHitEnter != null) { _onHitEnter(obj); }
                    break;
                }
                if (events == Event.Roll)
                {
                    if (_onIdleLeave != null) { _onIdleLeave(obj); }
                    
                    _lastState = _currentState;
                    _currentState = State.Rolling;
                    if (_onRollEnter != null) { _onRollEnter(obj); }
                    break;
                }
                break;

            // Rolling can be left only through Back_To_Idle; Death, Hit and Use_Skill are all
            // ignored until then.
            case State.Rolling:
                if (events == Event.Back_To_Idle)
                {
                    if (_onRollLeave != null) { _onRollLeave(obj); }
                    
                    _lastState = _currentState;
                    _currentState = State.Idle;
                    if (_onIdleEnter != null) { _onIdleEnter(obj); }
                    break;
                }
                break;

            // Run accepts every event except Run itself and Revive.
            case State.Run:
                if (events == Event.Death)
                {
                    if (_onRunLeave != null) { _onRunLeave(obj); }
                    
                    _lastState = _currentState;
                    _currentState = State.Dead;
                    if (_onDeadEnter != null) { _onDeadEnter(obj); }
                    break;
                }
                if (events == Event.Back_To_Idle)
                {
                    if (_onRunLeave != null) { _onRunLeave(obj); }
                    
                    _lastState = _currentState;
                    _currentState = State.Idle;
                    if (_onIdleEnter != null) { _onIdleEnter(obj); }
                    break;
                }
                if (events == Event.Use_Skill)
                {
                    if (_onRunLeave != null) { _onRunLeave(obj); }
                    
                    _lastState = _currentState;
                    _currentState = State.Skill;
                    if (_onSkillEnter != null) { _onSkillEnter(obj); }
                    break;
                }
                if (events == Event.Attack)
                {
                    if (_onRunLeave != null) { _onRunLeave(obj); }
                    
                    _lastState = _currentState;
                    _currentState = State.Attack;
                    if (_onAttackEnter != null) { _onAttackEnter(obj); }
                    break;
                }
                // Run_To_Pos while running leaves and re-enters Run: OnRunLeave and then
                // OnRunEnter both fire, and lastState becomes Run.
                if (events == Event.Run_To_Pos)
                {
                    if (_onRunLeave != null) { _onRunLeave(obj); }
                    
                    _lastState = _currentState;
                    _currentState = State.Run;
                    if (_onRunEnter != null) { _onRunEnter(obj); }
                    break;
                }
                if (events == Event.Hit)
                {
                    if (_onRunLeave != null) { _onRunLeave(obj); }
                    
                    _lastState = _currentState;
                    _currentState = State.Hited;
                    if (_onHitEnter != null) { _onHitEnter(obj); }
                    break;
                }
                if (events == Event.Roll)
                {
                    if (_onRunLeave != null) { _onRunLeave(obj); }
                    
                    _lastState = _currentState;
                    _currentState = State.Rolling;
                    if (_onRollEnter != null) { _onRollEnter(obj); }
                    break;
                }
                break;

            // Skill ignores Hit, Roll, Run and Attack, so only Death can interrupt a skill and
            // only Back_To_Idle can end it.
            case State.Skill:
                if (events == Event.Death)
                {
                    if (_onSkillLeave != null) { _onSkillLeave(obj); }
                    
                    _lastState = _currentState;
                    _currentState = State.Dead;
                    if (_onDeadEnter != null) { _onDeadEnter(obj); }
                    break;
                }
                if (events == Event.Back_To_Idle)
                {
                    if (_onSkillLeave != null) { _onSkillLeave(obj); }
                    
                    _lastState = _currentState;
                    _currentState = State.Idle;
                    if (_onIdleEnter != null) { _onIdleEnter(obj); }
                    break;
                }
                break;

        }
    }
}
