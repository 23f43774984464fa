// Stand-in for Microsoft.Data.SqlClient.SqlException / SqlError: carries what Log.cs reads
// (Number, State, Class, Server, Procedure, LineNumber, ClientConnectionId, Errors). PostgreSQL
// errors and T-SQL THROW numbers arrive here from SqlCommand.
using System.Collections;
using System.Data.Common;

namespace Microsoft.Data.SqlClient;

/// <summary>
/// Each exception holds exactly one SqlError; State is fixed at 1, Class at 16, LineNumber at 0 and
/// ClientConnectionId at Guid.Empty, where the library reports the server's and the connection's
/// values.
/// </summary>
public sealed class SqlError
{
    internal SqlError(int number, string message, string server, string procedure)
    {
        Number = number; Message = message; Server = server; Procedure = procedure;
    }

    public int Number { get; }
    public byte State => 1;
    public byte Class => 16;
    public string Server { get; }
    public string Procedure { get; }
    public int LineNumber => 0;
    public string Message { get; }
    public override string ToString() => Message;
}

public sealed class SqlErrorCollection : ICollection
{
    private readonly List<SqlError> _hatalar = new();
    internal SqlErrorCollection(SqlError hata) => _hatalar.Add(hata);
    public int Count => _hatalar.Count;
    public SqlError this[int index] => _hatalar[index];
    public bool IsSynchronized => false;
    public object SyncRoot => this;
    public void CopyTo(Array array, int index) => ((ICollection)_hatalar).CopyTo(array, index);
    public IEnumerator GetEnumerator() => _hatalar.GetEnumerator();
}

public sealed class SqlException : DbException
{
    internal SqlException(string mesaj, int numara, string sunucu = "", string yordam = "", Exception? ic = null)
        : base(mesaj, ic)
    {
        Errors = new SqlErrorCollection(new SqlError(numara, mesaj, sunucu, yordam));
    }

    public SqlErrorCollection Errors { get; }
    public int Number => Errors[0].Number;
    public byte State => Errors[0].State;
    public byte Class => Errors[0].Class;
    public string Server => Errors[0].Server;
    public string Procedure => Errors[0].Procedure;
    public int LineNumber => Errors[0].LineNumber;
    public Guid ClientConnectionId { get; } = Guid.Empty;
}
