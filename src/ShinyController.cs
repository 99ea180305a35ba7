/*
 * Drives a repeating shine on the renderer's second material with a two-state loop in Update. The
 * loop waits, turns the shader value on for up to two seconds, then turns it off and waits again.
 * A Stopwatch times both phases in real time, so Time.timeScale does not slow or pause them.
 * ShinyEnable gates entry to the shine and also cuts a running shine short. With fewer than two
 * materials the loop still cycles but changes nothing.
 */
using System.Collections.Generic;
using UnityEngine;

public class ShinyController : MonoBehaviour
{
    enum State
    {
        Normal,
        Shiny
    }
    /// <summary>
    /// The shader property is looked up by ID once and shared by all instances.
    /// </summary>
    private static readonly int ShinyProperty = Shader.PropertyToID("Vector1_200B34A3");
    [SerializeField]
    bool shinyEnable =false;
    State _state;
    [SerializeField] private MeshRenderer targetMeshRenderer;

    public bool ShinyEnable
    {
        get
        {
            return shinyEnable;
        }
        set
        {
            shinyEnable = value;
        }
    }

    /// <summary>
    /// This only takes effect if it is set before Start, which reads the renderer's materials once.
    /// </summary>
    public MeshRenderer TargetMeshRenderer
    {
        set
        {
            targetMeshRenderer = value;
        }
    }
    
    Material _materialInstance;
    System.Diagnostics.Stopwatch _timer;
    float _shinyWaitTime=3;

    void Awake()
    {
        _state = State.Normal;
        _timer =new System.Diagnostics.Stopwatch();
        _timer.Start();
    }
    void Start()
    {
        List<Material> materials = new List<Material>();
        targetMeshRenderer.GetMaterials(materials);
        // Only the second material slot carries the shine; index 0 is left untouched.
        if (materials.Count > 1)
            _materialInstance = materials[1];
    }
    void Update()
    {
        switch (_state)
        {
            case State.Normal:
                // Elapsed.TotalSeconds counts fractions too, so the shine starts as soon as the
                // wait has passed.
                if (shinyEnable && _timer.Elapsed.TotalSeconds > _shinyWaitTime)
                {
                    _state = State.Shiny;
                    SetShiny(true);
                    _timer.Restart();
                }
                break;
            case State.Shiny:
                if (!shinyEnable || _timer.Elapsed.TotalSeconds > 2)
                {
                    _state = State.Normal;
                    SetShiny(false);
                    // Random.Range with int bounds excludes the max, so this adds 0 or 1 and the
                    // next wait is 3 or 4 seconds.
                    _shinyWaitTime = 3 + UnityEngine.Random.Range(0, 2);
                    _timer.Restart();
                }
                break;
        }
    }

    void SetShiny(bool active)
    {
        if (_materialInstance == null)
        {
            return;
        }
        _materialInstance.SetFloat(ShinyProperty, active ? 1 : 0);
    }
}
