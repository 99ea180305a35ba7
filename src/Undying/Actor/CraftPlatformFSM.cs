/*
 * Lists the kinds of craft animation and craft platform. Unknown is the first platform member, so
 * it is the default value.
 */
namespace Undying.Actor
{
    public enum CraftAnimationType
    {
        CraftTool,
        CraftMedicine,
        CraftFood,
        UseMachine,
    }

    public enum CraftPlatformType
    {
        Unknown,
        Tool,
        Medicine,
        Cook,
    }
}
