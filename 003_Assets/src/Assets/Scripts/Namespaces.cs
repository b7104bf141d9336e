// Namespaces the scripts import and take nothing from.
namespace Script { }
namespace Cursors { }
namespace Game.Config { }
namespace Equipment.Generic { }
