/// <summary>
/// Easing curve names; the first seven families come as In, Out, InOut triples, so InQuad is 0 and
/// InOutCirc is 20, then linear is 21 and spring is 22.
/// </summary>
public enum eEaseType
{
    InQuad,
    OutQuad,
    InOutQuad,

    InCubic,
    OutCubic,
    InOutCubic,

    InQuart,
    OutQuart,
    InOutQuart,

    InQuint,
    OutQuint,
    InOutQuint,

    InSine,
    OutSine,
    InOutSine,

    InExpo,
    OutExpo,
    InOutExpo,

    InCirc,
    OutCirc,
    InOutCirc,

    linear,
    spring,
    InBounce,
    OutBounce,
    InOutBounce,
    InBack,
    OutBack,
    InOutBack,

    InElastic,
    OutElastic,
    InOutElastic
}
