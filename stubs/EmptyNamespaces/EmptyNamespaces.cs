// Stand-in for namespaces src imports (`using X;`) but takes nothing from: one empty declaration each, so the
// using directives resolve. (Checked: `using X;` compiles when X is only declared as `namespace X { }`.)
namespace ArabicSupport { }
namespace BattleSceneLab { }
namespace CodeStage.AntiCheat.Storage { }
namespace DH_ActionRPG_Enum { }
namespace DH_Enemy_Skull_Attack { }
namespace DH_SkillT { }
namespace DragonDefence { }
namespace DungeonDB { }
namespace DungeonHunterContent { }
namespace GalvoLio.Framework { }
namespace GameStatics { }
namespace MileDor.Delegate { }
namespace NetLib { }
namespace P31RestKit { }
namespace SimpleJSON { }
namespace TBDungeonDLL { }
namespace UnityEngine.UI { }
namespace dhutility.pattern.singleton { }
