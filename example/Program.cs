using System;
using Business;

// Prints the contract grid the way a page binds it: one line for each row of GetProjectAll.
class Program {
    static void Main() {
        foreach (GridTypeContract row in ProjectDetails.GetProjectAll())
            Console.WriteLine("{0} | {1} | {2} | {3} | {4} | {5}", row.VillageName, row.Khanevar, row.Population, row.AdvisorName, row.ContractDate, row.ContractNumber);
    }
}
