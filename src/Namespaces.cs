namespace GameClient { }
namespace ProtoTable { }
namespace AutoLocalization { }
