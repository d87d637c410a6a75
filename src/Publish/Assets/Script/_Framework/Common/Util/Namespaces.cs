// 首次提交的文件引用了这些命名空间，但没有用到其中的类型
namespace DataPacker { }
namespace Common { }
namespace Poseidon.Message.C2S { }
namespace com.bribevex.Data { }
namespace com.bribevex.Model { }
namespace com.bribevex.Extend { }
namespace com.bribevex.Context.Model { }
namespace com.bribevex.Context.Entrance { }
namespace com.bribevex.Context.DataManager { }
namespace com.bribevex.SDK.Uilts { }
namespace com.bribevex.Context.Game.Lot { }
namespace com.bribevex.Context.Game.Shapeshifter { }
namespace com.bribevex.Context.Game.UserMoneyTree { }
