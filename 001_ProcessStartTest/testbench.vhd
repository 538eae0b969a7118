-- The plainest testbench for the program's protocol: it prints the 32 outputs (bit 31 first),
-- reads a line of inputs (bit 0 first) and drives each output bit from the same input bit.
use std.textio.all;

entity testbench is
end entity testbench;

architecture loopback of testbench is
begin
	process
		variable l : line;
		variable outputs : string(1 to 32) := (others => '0');
	begin
		loop
			write(l, outputs);
			writeline(output, l);
			exit when endfile(input);
			readline(input, l);
			for i in 0 to l'length - 1 loop
				exit when i > 31;
				outputs(32 - i) := l(l'left + i);
			end loop;
			deallocate(l);
		end loop;
		wait;
	end process;
end architecture loopback;
