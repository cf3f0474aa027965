using System.Data.SqlClient;
using SubSonic;

namespace WordPressDB{
public partial class SPs{
   


}
}
