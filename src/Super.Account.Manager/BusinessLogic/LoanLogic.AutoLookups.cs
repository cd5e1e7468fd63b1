/*
 * Static read-only queries for loan screens: vehicle manufacturers and their marks, lookup rows
 * filtered by fixed type codes, and bill headers fetched by ID or bill number. Each method creates
 * its own AxiomDataContext, runs a single LINQ query and materializes it with ToList. No state is
 * shared between calls, so they can be made in any order.
 */
using Super.Account.Manager.Data.Loan;
using Super.Account.Manager.Entity.Loan;
using System;
using System.Collections.Generic;
using System.Data.Linq;
using System.Linq;
using System.Linq.Expressions;
using System.Transactions;

namespace Super.Account.Manager.BusinessLogic
{
    public partial class LoanLogic
    {
        public static List<Manufacturer> GetManufacturer()
        {
            // Higher ViewOrder values come first, and ties fall back to alphabetical Name. For
            // example, ViewOrder 5 precedes 0, and two entries with 0 are sorted by name.
            IOrderedQueryable<Manufacturer> manufacturers = new AxiomDataContext().Manufacturer
                                                         .OrderByDescending(e => e.ViewOrder)
                                                         .ThenBy(e => e.Name);
            return manufacturers.ToList(); 
        }
        public static List<AutoMark> GetAutoMark(string manufacturerId)
        {
            // Only marks whose ManufacturerId equals the argument are returned, so an unmatched ID
            // gives an empty list. Ordering follows the same ViewOrder-then-Name rule as
            // GetManufacturer.
            IOrderedQueryable<AutoMark> autoMarks = new AxiomDataContext().AutoMark
                                                         .Where(e=>e.ManufacturerId.Equals(manufacturerId))
                                                         .OrderByDescending(e => e.ViewOrder)
                                                         .ThenBy(e => e.Name);
            return autoMarks.ToList();
        }
        public static List<Lookup> GetFuelType()
        {
            // Lookup rows of one type code are sorted by LookupName. GetEngine and GetMaterial use
            // the same pattern with their own codes.
            IOrderedQueryable<Lookup> fuelTypes = new AxiomDataContext().Lookup
                                                         .Where(e => e.LookupType.Equals("0921"))
                                                         .OrderBy(e => e.LookupName);
            return fuelTypes.ToList();
        }
        public static List<Lookup> GetEngine()
        {
            IOrderedQueryable<Lookup> engines = new AxiomDataContext().Lookup
                                                                   .Where(e => e.LookupType.Equals("8121"))
                                                                   .OrderBy(e => e.LookupName);
            return engines.ToList();
        }
        public static List<Lookup> GetMaterial()
        {
            IOrderedQueryable<Lookup> materials = new AxiomDataContext().Lookup
                                                                   .Where(e => e.LookupType.Equals("1512"))
                                                                   .OrderBy(e => e.LookupName);
            return materials.ToList();
        }
        public static decimal GetLoanAmount(int billHdrID)
        {            
            AxiomDataContext _db = new AxiomDataContext();
            IQueryable<BillHdr> billHdrQuery = _db.BillHdrs.Where(p => p.BillHdrID == billHdrID);
            List<BillHdr> billHdrList = billHdrQuery.ToList();
            if (billHdrList!=null && billHdrList.Count>0)
            {
                // The result is LoanAmount minus GiveAmount of the first matching header, so 1000
                // and 200 give 800. An unknown ID returns 0, which callers cannot tell apart from
                // a net amount of zero.
                return billHdrList[0].LoanAmount - billHdrList[0].GiveAmount;
            }
            return 0;
        }
        public static BillHdr GetLoanBillHdr(string billNo)
        {
            AxiomDataContext _db = new AxiomDataContext();
            IQueryable<BillHdr> billHdrQuery = _db.BillHdrs.Where(p => p.BillNo.Equals(billNo));
            List<BillHdr> billHdrList = billHdrQuery.ToList();
            if (billHdrList != null && billHdrList.Count > 0)
            {
                // If several headers share a BillNo, the first in query order is returned. If none
                // match, the method returns null, so callers must check for it.
                return billHdrList[0];
            }
            return null;
        }       
    }
}
